/*
 * Message carrying the list of character models for a selection.
 */
using CodeControl;
using System.Collections.Generic;

public class CharacterSelectedMessage : Message
{
	// -----------------------------------
	// Properties
	// -----------------------------------
	public List<CharacterModel> Models { get; set; }

	// -----------------------------------
	// Constructor
	// -----------------------------------
	public CharacterSelectedMessage(List<CharacterModel> models)
	{
		// Stores the list reference as given, so later changes to that list show through.
		Models = models;
	}
}

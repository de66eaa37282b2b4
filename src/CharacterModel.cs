/*
 * Holds a character's animation and sound PlayMaker state machines for other code to drive.
 */
using UnityEngine;
	
public class CharacterModel : MonoBehaviour
{	
	public PlayMakerFSM AnimationFSM;
	public PlayMakerFSM SoundFSM;
}

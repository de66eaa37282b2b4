/*
 * Empty message announcing a back-button click; TopicMenuController listens for it.
 */
using UnityEngine;
using CodeControl;

public class BackButtonClickedMessage : Message
{
	public BackButtonClickedMessage()
    {
    }
}

/*
 * Message naming the panel that should be shown next.
 */
using CodeControl;
using UnityEngine;

public class ShowPanelMessage : Message
{
	public GameObject NextPanel;

	public ShowPanelMessage(GameObject nextPanel)
	{
		NextPanel = nextPanel;
	}
}

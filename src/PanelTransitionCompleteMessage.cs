/*
 * Message naming the panel that was left and the panel now shown after a transition.
 */
using UnityEngine;
using CodeControl;

public class PanelTransitionCompleteMessage : Message
{
	public GameObject PrevPanel;
	public GameObject CurrentPanel;

	public PanelTransitionCompleteMessage(GameObject prevPanel, GameObject currentPanel)
	{
		PrevPanel = prevPanel;
		CurrentPanel = currentPanel;
	}
}

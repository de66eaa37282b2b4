/*
 * Message that PanelSwitcher handles to move from CurrentScreen to NextScreen in the given
 * direction; None swaps them without animation.
 */
using UnityEngine;
using CodeControl;

public class StartPanelTransitionMessage : Message
{
    public GameObject CurrentScreen;
    public GameObject NextScreen;
    public PanelSwitcher.Direction Direction;

    public StartPanelTransitionMessage(GameObject currentScreen, GameObject nextScreen, PanelSwitcher.Direction direction)
    {
        CurrentScreen = currentScreen;
        NextScreen = nextScreen;
        Direction = direction;
    }
}

using CodeControl;
using UnityEngine;

/// <summary>
/// Base of the menu controllers: owns the screens under ScreensRoot and asks PanelSwitcher for screen
/// changes. Derived menus choose the slide direction and react when a transition completes.
/// </summary>
public abstract class AbstractMenuController : MonoBehaviour
{
    public GameObject ScreensRoot;

    protected GameObject currentScreen;
    protected GameObject nextScreen;
    protected bool isAnimating;

    protected virtual void Initialize()
    {
        Message.AddListener<StartPanelTransitionMessage>(OnStartPanelTransitionHandler);
        Message.AddListener<PanelTransitionCompleteMessage>(OnPanelTransitionCompleteHandler);

        // The screen shown when the menu starts, if any, is the one a first transition leaves.
        for (int i = 0; i < ScreensRoot.transform.childCount; i++)
        {
            GameObject screen = ScreensRoot.transform.GetChild(i).gameObject;

            if (screen.activeSelf)
            {
                currentScreen = screen;
            }
        }
    }

    protected virtual void Cleanup()
    {
        Message.RemoveListener<StartPanelTransitionMessage>(OnStartPanelTransitionHandler);
        Message.RemoveListener<PanelTransitionCompleteMessage>(OnPanelTransitionCompleteHandler);
    }

    public abstract void InitializeContent();

    protected abstract void OnPanelTransitionCompleteHandler(PanelTransitionCompleteMessage msg);

    protected abstract PanelSwitcher.Direction GetAnimationDirection();

    public GameObject GetScreenByName(string screenName)
    {
        for (int i = 0; i < ScreensRoot.transform.childCount; i++)
        {
            GameObject screen = ScreensRoot.transform.GetChild(i).gameObject;

            if (screen.name == screenName)
            {
                return screen;
            }
        }

        return null;
    }

    protected bool ContainsScreen(GameObject screen)
    {
        return screen != null && screen.transform.parent == ScreensRoot.transform;
    }

    /// <summary>
    /// Also called by name through Invoke.
    /// </summary>
    protected void PrepareScreenChange()
    {
        isAnimating = true;
        Message.Send<StartPanelTransitionMessage>(new StartPanelTransitionMessage(currentScreen, nextScreen, GetAnimationDirection()));
    }

    protected void EnableNextAnimation()
    {
        isAnimating = false;
    }

    /// <summary>
    /// The root was hidden when a transition left this menu, so it is shown again when one comes back.
    /// </summary>
    private void OnStartPanelTransitionHandler(StartPanelTransitionMessage msg)
    {
        if (ContainsScreen(msg.NextScreen))
        {
            ScreensRoot.SetActive(true);
        }
    }
}

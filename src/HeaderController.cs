/*
 * Slides the header logo in and out and switches the header's Home, Imprint and Back buttons as
 * panels change. Listeners for the start and completion of panel transitions are added in Awake
 * and removed in OnDestroy. On a transition start, a tween from 0 to 1 or from 1 to 0 feeds the
 * logo animator through UpdatePositions. A transition to the home screen hides the logo, and any
 * other transition shows it unless it is already shown. When a transition completes, the current
 * panel decides which buttons are active.
 */
using UnityEngine;

public class HeaderController : MonoBehaviour
{
    public GameObject HomeButton;
    public GameObject ImprintButton;
    public GameObject BackButton;

    public GameObject Logo;
    public float AnimateOutDelay;

    [Header("Logo Animation Settings")]
    public float AnimateInOutSpeed = 0.4f;
    public float AnimateInDelay = 1.1f;
    public iTween.EaseType Easing = iTween.EaseType.easeInOutQuad;

    protected RectTransformFlyIn logoAnimator;

    private void Awake()
    {
        CodeControl.Message.AddListener<StartPanelTransitionMessage>(OnStartPanelTransitionHandler);
        CodeControl.Message.AddListener<PanelTransitionCompleteMessage>(OnPanelTransitionCompletehandler);

        // The animator must exist before SetLogoVisible runs, because that method does nothing
        // while logoAnimator is null; the logo therefore starts hidden at position 0.
        logoAnimator = new RectTransformFlyIn(Logo, RectTransformFlyIn.Side.Top);
        SetLogoVisible(false);
    }

    private void OnDestroy()
    {
        CodeControl.Message.RemoveListener<StartPanelTransitionMessage>(OnStartPanelTransitionHandler);
        CodeControl.Message.RemoveListener<PanelTransitionCompleteMessage>(OnPanelTransitionCompletehandler);
    }

    public void OnBackButtonClicked()
    {
        CodeControl.Message.Send<BackButtonClickedMessage>(new BackButtonClickedMessage());
    }

    protected void OnStartPanelTransitionHandler(StartPanelTransitionMessage msg)
    {
        if (IsHomeScreen(msg.NextScreen))
        {
            // iTween sends each interpolated value, running here from 1 down to 0, to
            // UpdatePositions on this GameObject by method name.
            iTween.ValueTo(gameObject, iTween.Hash(
            "from", 1, "to", 0,
            "time", AnimateInOutSpeed,
            "delay", AnimateOutDelay,
            "EaseType", "linear",
            "onupdate", "UpdatePositions",
            "oncomplete", "TransitionFinished"));
        }
        else if (!LogoIsVisible())
        {
            // The fly-in is skipped when the logo is already shown, so moving between two non-home
            // screens does not replay it; it uses the separate AnimateInDelay and the configurable
            // Easing.
            iTween.ValueTo(gameObject, iTween.Hash(
            "from", 0, "to", 1,
            "time", AnimateInOutSpeed,
            "delay", AnimateInDelay,
            "EaseType", Easing,
            "onupdate", "UpdatePositions"));
        }
    }

    protected void OnPanelTransitionCompletehandler(PanelTransitionCompleteMessage msg)
    {
        UpdateMainButtonStates(msg.CurrentPanel);
    }

    /// <summary>
    /// Receives the tween value, where 0 is the hidden position and 1 the shown one.
    /// </summary>
    private void UpdatePositions(float transition = 0f)
    {
        if (logoAnimator != null)
        {
            logoAnimator.UpdatePosition(transition);
        }
    }

    /// <summary>
    /// On the home screen only Imprint is active, and on the imprint screen only Home is active. On
    /// any other screen, such as character selection, only Back is active.
    /// </summary>
    public void UpdateMainButtonStates(GameObject screen)
    {
        ImprintButton.SetActive(IsHomeScreen(screen));

        HomeButton.SetActive(IsImprintScreen(screen));

        BackButton.SetActive(!IsHomeScreen(screen) && !IsImprintScreen(screen));
    }

    private bool IsHomeScreen(GameObject screen)
    {
        // The screen is matched by GameObject name, so a renamed screen object stops matching and
        // a null screen throws.
        return screen.name == Constants.HomeScreen;
    }

    private bool IsImprintScreen(GameObject screen)
    {
        return screen.name == Constants.ImprintScreen;
    }

    private bool LogoIsVisible()
    {
        // Positions above 0.95 count as shown, so a fly-in that has nearly finished does not start
        // again.
        return logoAnimator.Position > 0.95f;
    }

    /// <summary>
    /// Sets the position at once with no tween, for example when a scene starts directly on a
    /// non-home screen.
    /// </summary>
    public void SetLogoVisible(bool visible)
    {
        if (logoAnimator != null)
        {
            logoAnimator.UpdatePosition(visible ? 1f : 0f);
        }
    }
}

/*
 * Animates a switch between two UI panels when a StartPanelTransitionMessage arrives and sends
 * PanelTransitionCompleteMessage when done. Direction None swaps them at once; other directions
 * build fly-in animators for both panels, tween a value from 0 to 1 with iTween that
 * UpdatePositions turns into positions, and TransitionFinished hides the old panel. The panel and
 * animator fields are shared between the handler and these tween callbacks.
 */
using CodeControl;
using UnityEngine;
using UnityEngine.UI;

public class PanelSwitcher 	: MonoBehaviour
{
	public float Delay = 1f;
	/// <summary>
	/// Tween duration in seconds; inside this class the name Time means this field, not
	/// UnityEngine.Time.
	/// </summary>
	public float Time = 2f;
	public iTween.EaseType EaseType = iTween.EaseType.easeInOutQuad;

	public enum Direction {None, LeftToRight, RightToLeft, TopToBottom, BottomToTop}
	
	private GameObject currentScreen;
	private GameObject nextScreen;
	private Direction animationDirection;

	private RectTransformFlyIn currentScreenAnimator;
	private RectTransformFlyIn nextScreenAnimator;

	// -----------------------------------
	// GameObject events
	// -----------------------------------
	public void Awake () 
	{
		// Added in Awake and removed in OnDestroy so a destroyed switcher stops receiving
		// transitions.
		Message.AddListener<StartPanelTransitionMessage>(OnStartPanelTransitionHandler);
	}

	public void OnDestroy () 
	{
		Message.RemoveListener<StartPanelTransitionMessage>(OnStartPanelTransitionHandler);
	}

	// -----------------------------------
	// Message handlers
	// -----------------------------------
	protected void OnStartPanelTransitionHandler(StartPanelTransitionMessage msg)
	{
        Initialize(msg.CurrentScreen, msg.NextScreen, msg.Direction);
	}

	// -----------------------------------
	// Private functions
	// -----------------------------------
	protected void Initialize(GameObject CurrentScreen, GameObject NextScreen, 
		Direction direction)
	{
		currentScreen = CurrentScreen;
		nextScreen = NextScreen;
		animationDirection = direction;

		// Swaps visibility and reports completion within this call, without touching the
		// animators.
		if(direction == Direction.None)
		{
			nextScreen.SetActive(true);
			currentScreen.SetActive(false);
			Message.Send<PanelTransitionCompleteMessage>(new PanelTransitionCompleteMessage(currentScreen, nextScreen));
		}
		else
		{
			// set animation positions
			switch(animationDirection)
			{
				case Direction.LeftToRight:
				{
					// Each direction pairs opposite sides: the outgoing panel gets one side and
					// the incoming panel the other.
					currentScreenAnimator = new RectTransformFlyIn(currentScreen, RectTransformFlyIn.Side.Right);
					nextScreenAnimator = new RectTransformFlyIn(nextScreen, RectTransformFlyIn.Side.Left);
				}
				break;

				case Direction.RightToLeft:
				{
					currentScreenAnimator = new RectTransformFlyIn(currentScreen, RectTransformFlyIn.Side.Left);
					nextScreenAnimator = new RectTransformFlyIn(nextScreen, RectTransformFlyIn.Side.Right);
				}
				break;

				case Direction.TopToBottom:
				{
					currentScreenAnimator = new RectTransformFlyIn(currentScreen, RectTransformFlyIn.Side.Bottom);
					nextScreenAnimator = new RectTransformFlyIn(nextScreen, RectTransformFlyIn.Side.Top);
				}
				break;

				case Direction.BottomToTop:
				{
					currentScreenAnimator = new RectTransformFlyIn(currentScreen, RectTransformFlyIn.Side.Top);
					nextScreenAnimator = new RectTransformFlyIn(nextScreen, RectTransformFlyIn.Side.Bottom);
				}
				break;
			}
			
			// Applies the start positions, current at 1 and next at 0, before the next panel is
			// activated.
			UpdatePositions();

			nextScreen.SetActive(true);

			// UpdatePositions and TransitionFinished are called by name through iTween, so
			// renaming them breaks the tween.
			iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1, "time", Time, "delay", Delay, 
				"EaseType", EaseType, "onupdate", "UpdatePositions", "oncomplete", "TransitionFinished"));
		} 
	}

	// -----------------------------------
	// other functions
	// -----------------------------------
	private void UpdatePositions(float transition = 0)
	{
		// For tween value t the current panel gets 1 - t and the next gets t, so at t = 0.25 they
		// sit at 0.75 and 0.25.
		if(currentScreenAnimator != null)
		{
			currentScreenAnimator.UpdatePosition(1 - transition);
		}

		if(nextScreenAnimator != null)
		{
			nextScreenAnimator.UpdatePosition(transition);
		}
	}

	private void TransitionFinished()
	{
		if(currentScreenAnimator != null)
		{
			// The outgoing panel's animator is reset before the panel is hidden.
			currentScreenAnimator.ResetToInitialLocation();
		}

	    if(currentScreen != null)
		{
			currentScreen.SetActive(false);
		}
        
		Message.Send<PanelTransitionCompleteMessage>(new PanelTransitionCompleteMessage(currentScreen, nextScreen));
	}
}

/*
 * Runs the character-selection screen and the three tutorial screens of a topic menu, then loads
 * the game scene. Button handlers set nextScreen and call the inherited PrepareScreenChange; the
 * completion handler stores the new currentScreen, sets the Next button's label and slides that
 * button in or out with iTween through UpdatePositions. characterSelected, backButtonEnabled and
 * the inherited isAnimating flag decide which clicks are acted on.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using CodeControl;

public class TopicMenuController : AbstractMenuController 
{
	public MainMenuController MenuController;
	public Topic ScreenTopic;
	
	[Header("UI-Elements")]
	public BackgroundSwitcher CharacterBackgroundSwitcher;
	public FadeImageAlpha AnimatedBackgroundImage;
	public GameObject NextButton;
			
	[Header("Character Selection Animation Settings")]
	public float DelayAfterCharacterSelection = 0.7f;
	public float FadeOutTime = 1.25f;
	public float FadeOutDelay = 0.1f;
	public float FadeInTime = 0.8f;
	public iTween.EaseType FadeEasing = iTween.EaseType.linear;

	[Header("UI-Element Animation Settings")]
	public float AnimateInOutSpeed = 0.45f;
	public float AnimateInDelay = 0.15f;
	public float AnimateOutDelay;
	public iTween.EaseType AnimateEasing = iTween.EaseType.easeInOutQuad;
    
	/// <summary>
	/// Index order drives navigation: character selection is 0, then brightness, darkness and
	/// placement; Next moves forward, back one step back, and the slide direction compares indices.
	/// </summary>
	protected List<string> ScreenOrder = new List<string>() { Constants.SelectCharacterScreen,
															  Constants.TutorialBrightnessScreen,
															  Constants.TutorialDarknessScreen,
															  Constants.TutorialPlacementScreen };

	protected bool characterSelected = false;
	protected bool backButtonEnabled = true;
	protected RectTransformFlyIn buttonAnimator;

	// -----------------------------------
	// GameObject events
	// -----------------------------------
	void Awake() 
	{
		buttonAnimator = new RectTransformFlyIn(NextButton, RectTransformFlyIn.Side.Bottom);
	}

    void Start()
    {
        Initialize();
    }

	protected override void Initialize() 
	{
		// base.Initialize runs first, then the back-button listener is added; Cleanup removes it
		// again.
		base.Initialize();
					
		// Add message listeners
		Message.AddListener<BackButtonClickedMessage> (OnBackButtonClickedHandler);
	}

	// -----------------------------------
	// GameObject events
	// -----------------------------------

	// remove message listeners when this gameObject is about to be destroyed
	private void OnDestroy() 
	{
		Cleanup();
	}
		
	protected override void Cleanup() 
	{
		base.Cleanup ();
		
		// Remove message listeners
		Message.RemoveListener<BackButtonClickedMessage> (OnBackButtonClickedHandler);
	}
	
	// -----------------------------------
	// Tutorial buttons
	// -----------------------------------
	public void TutorialNextButtonClicked()
	{
		// Clicks during an animation are dropped and play no sound.
		if(isAnimating)
		{
			return;
		}

		TriggerSoundEffect(SoundEffect.ButtonPop);

		// The last tutorial screen loads the game; otherwise the following screen is picked, so
		// darkness at index 2 leads to placement.
		if (currentScreen.name == Constants.TutorialPlacementScreen) 
		{
			LoadGameScene();
		} 
		else 
		{
			string nextScreenName = GetNextTutorialScreenName();

			nextScreen = GetScreenByName(nextScreenName);
			PrepareScreenChange();
		}
	}

	// -----------------------------------
	// Character selection
	// -----------------------------------
	public void CharacterSelected(int id)
	{
		// Only the first choice counts until InitializeContent or going back to character
		// selection clears the flag.
		if(characterSelected == true)
		{
			return;
		}

		TriggerSoundEffect(SoundEffect.ButtonPop);

		characterSelected = true;
		// Back stays off until the completion handler turns it on again; on the direct-load path
		// it stays off.
		backButtonEnabled = false;
		SessionModel.Instance.CharacterId = id;
		
		// The id is also the background index, so ids must match the switcher's image order.
		CharacterBackgroundSwitcher.SetBackgroundActive(id);

		if(SessionModel.Instance.ShowInstructionScreens)
		{
			AnimatedBackgroundImage.FadeOut(FadeOutTime, FadeEasing, FadeOutDelay);
			nextScreen = GetScreenByName(Constants.TutorialBrightnessScreen);

			// Invoke calls the method by name after DelayAfterCharacterSelection seconds, 0.7 by
			// default, while the fade runs.
			Invoke("PrepareScreenChange", DelayAfterCharacterSelection);
		}	
		else
		{
			Invoke("LoadGameScene", 1.1f);
		}
	}

	// -----------------------------------
	// Screen changes
	// -----------------------------------
	public override void InitializeContent()
	{
		// Clears all input flags and puts the Next button at tween position 0 before character
		// selection is shown.
		ScreensRoot.SetActive(true);
		
		characterSelected = false;
		isAnimating = false;
		backButtonEnabled = true;
		buttonAnimator.UpdatePosition(0f);

		nextScreen = GetScreenByName(Constants.SelectCharacterScreen);
		PrepareScreenChange();
	}
	
	protected override void OnPanelTransitionCompleteHandler(PanelTransitionCompleteMessage msg) 
	{
		// If ContainsScreen rejects the new panel, the root is deactivated instead.
		if(ContainsScreen(msg.CurrentPanel))
		{
			currentScreen = msg.CurrentPanel;
			
			// Only the step from character selection to brightness slides the Next button from 0
			// to 1; the back handler runs the reverse.
			if(currentScreen.name == Constants.TutorialBrightnessScreen && msg.PrevPanel.name == Constants.SelectCharacterScreen)
			{
				iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1, "time", AnimateInOutSpeed, "delay", AnimateInDelay, "EaseType", AnimateEasing, "onupdate", "UpdatePositions"));
			}

			// Update next button state
			NextButtonTextSwitcher buttonSwitcher = NextButton.GetComponent<NextButtonTextSwitcher>();

			if(buttonSwitcher != null)
			{
				if(currentScreen.name == Constants.TutorialPlacementScreen)
				{
					buttonSwitcher.SetState(NextButtonTextSwitcher.State.LetsGo);
				}
				else
				{
					buttonSwitcher.SetState(NextButtonTextSwitcher.State.Next);
				}
			}
		}
		else
		{
			ScreensRoot.SetActive(false);
		}
		
		// Runs in both branches, re-enabling back after CharacterSelected turned it off.
		backButtonEnabled = true;
		EnableNextAnimation();
	}

	// -----------------------------------
	// Button events
	// -----------------------------------
	protected void OnBackButtonClickedHandler(BackButtonClickedMessage msg) 
	{
		// Acts only while ScreensRoot is active, so a hidden menu ignores back clicks.
		if(ScreensRoot.activeSelf)
		{
			if(isAnimating || !backButtonEnabled)
			{
				return;
			}

			TriggerSoundEffect(SoundEffect.ButtonPop);

            nextScreen = GetPreviousScreen();

			// Returning to character selection reopens the choice, fades the background back and
			// slides the Next button from 1 to 0.
			if(IsCharacterSelectionScreen(nextScreen))
			{
				characterSelected = false;
				AnimatedBackgroundImage.FadeIn(FadeInTime, FadeEasing);
				iTween.ValueTo(gameObject, iTween.Hash("from", 1, "to", 0, "time", AnimateInOutSpeed, "delay", AnimateOutDelay, "EaseType", AnimateEasing, "onupdate", "UpdatePositions"));
			}

			PrepareScreenChange();
		}
	}

	protected override PanelSwitcher.Direction GetAnimationDirection()
	{
		// Home and character selection are entered top to bottom, leaving character selection goes
		// bottom to top, and a higher tutorial index goes right to left, as brightness (1) to
		// darkness (2).
		if(IsHomeScreen(nextScreen))
		{
			return PanelSwitcher.Direction.TopToBottom;
		}

		if(IsCharacterSelectionScreen(nextScreen))
		{
			return PanelSwitcher.Direction.TopToBottom;
		}

		if(IsCharacterSelectionScreen(currentScreen))
		{
			return PanelSwitcher.Direction.BottomToTop;
		}

		string currentScreenName = currentScreen.name;
		string nextScreenName = nextScreen.name;

		// A name missing from ScreenOrder gives -1, so any listed screen counts as after it.
		if(ScreenOrder.IndexOf(nextScreenName) > ScreenOrder.IndexOf(currentScreenName))
		{
			return PanelSwitcher.Direction.RightToLeft;
		}
		else
		{
			return PanelSwitcher.Direction.LeftToRight;
		}
	}

	protected string GetNextTutorialScreenName()
	{
		switch(ScreenOrder.IndexOf(currentScreen.name))
		{
			case 0: return Constants.TutorialBrightnessScreen;
			case 1: return Constants.TutorialDarknessScreen;
			case 2: return Constants.TutorialPlacementScreen;
			// Placement and unknown screens give an empty name; the Next handler deals with
			// placement before calling this.
			default: return string.Empty;
		}
	}
	
	/// <summary>
	/// Tutorial screens map to their ScreenOrder index, 1 to 3; any other screen gives 0.
	/// </summary>
	protected int GetProgressIndexForScreen(GameObject screen)
	{
		if(IsTutorialScreen(screen))
		{
            return ScreenOrder.IndexOf(screen.name);
		}

		return 0;
	}

    private bool IsHomeScreen(GameObject screen)
    {
        return screen.name == Constants.HomeScreen;
    }

    private bool IsCharacterSelectionScreen(GameObject screen)
    {
        return screen.name == Constants.SelectCharacterScreen;
    }

    private bool IsTutorialScreen(GameObject screen)
    {
        return screen.name == Constants.TutorialDarknessScreen 
                || screen.name == Constants.TutorialBrightnessScreen
                || screen.name == Constants.TutorialPlacementScreen;
    }

	protected GameObject GetPreviousScreen()
	{
        // From brightness (1) this returns character selection; from character selection or an
        // unlisted name it returns MenuController's home screen.
        int index = ScreenOrder.IndexOf(currentScreen.name);

        if (index > 0)
        {
            return GetScreenByName(ScreenOrder[index - 1]);
        }
        else
        {
            return MenuController.GetScreenByName(Constants.HomeScreen);
        }
	}

	private void LoadGameScene()
	{
		Message.Send<ShowLoadingScreenMessage>(new ShowLoadingScreenMessage(true, SessionModel.Instance.SelectedTopic));

		// One topic value selects its own scene; every other topic loads the princesses scene.
		string sceneName = SessionModel.Instance.SelectedTopic == Topic.GHOSTBUSTERS ? Constants.GHOSTBUSTERS_SCENE : Constants.PRINCESSES_SCENE;
		SceneManager.LoadSceneAsync(sceneName);
	}
	
	// -----------------------------------
	// other functions
	// -----------------------------------
	private void UpdatePositions(float transition = 0f)
	{
		// Called by name from this class's iTween tweens with values from 0 to 1; only the Next
		// button moves.
		buttonAnimator.UpdatePosition(transition);
	}

	protected void TriggerSoundEffect(SoundEffect effect)
	{
		Message.Send<PlaySoundMessage>(new PlaySoundMessage(effect));
	}
}

/*
 * Runs the top-level menu, with its home and imprint screens, and hands off to the two topic
 * controllers for character selection. On start it either shows the home screen with the title
 * sound or, when a topic is already stored in the session, jumps straight to that topic's
 * selection screen. Either way, the loading screen is then hidden. Button handlers set nextScreen
 * and call PrepareScreenChange, which reads it. Completed transitions update currentScreen, and
 * GetAnimationDirection picks the slide direction from the pair of current and next screen names.
 */
using UnityEngine;

public class MainMenuController : AbstractMenuController
{
    public TopicMenuController GhostbustersScreenController;
    public TopicMenuController PrincessesScreenController;
    public HeaderController HeaderController;

    // Use this for initialization
    private void Start()
    {
        Initialize();
    }

    protected override void Initialize()
    {
        base.Initialize();

        // Topic.NONE means no topic has been chosen in this session yet.
        if (SessionModel.Instance.SelectedTopic == Topic.NONE)
        {
            // Show title screen
            InitializeContent();
            CodeControl.Message.Send<PlaySoundMessage>(new PlaySoundMessage(SoundEffect.TitleScreenSFX));
        }
        else
        {
            // Show the character selection screen for already selected topic
            ScreensRoot.SetActive(false);
            // The header is set directly because no menu transition runs. The character selection
            // screen is neither home nor imprint, so only the Back button becomes active.
            HeaderController.SetLogoVisible(true);

            // Any topic other than GHOSTBUSTERS takes the princesses branch.
            if (SessionModel.Instance.SelectedTopic == Topic.GHOSTBUSTERS)
            {
                GhostbustersScreenController.InitializeContent();
                CodeControl.Message.Send<UpdateBackgroundMusicMessage>(new UpdateBackgroundMusicMessage(Topic.GHOSTBUSTERS));
                HeaderController.UpdateMainButtonStates(GhostbustersScreenController.GetScreenByName(Constants.SelectCharacterScreen));
            }
            else
            {
                PrincessesScreenController.InitializeContent();
                CodeControl.Message.Send<UpdateBackgroundMusicMessage>(new UpdateBackgroundMusicMessage(Topic.PRINCESSES));
                HeaderController.UpdateMainButtonStates(PrincessesScreenController.GetScreenByName(Constants.SelectCharacterScreen));
            }
        }

        // Sent on both paths, so the loading screen is hidden whichever screen is shown first.
        CodeControl.Message.Send<ShowLoadingScreenMessage>(new ShowLoadingScreenMessage(false, Topic.NONE));
    }

    private void OnDestroy()
    {
        Cleanup();
    }

    public void ImprintButtonClicked()
    {
        TriggerSoundEffect(SoundEffect.ButtonPop);

        // nextScreen must be set before PrepareScreenChange is called.
        nextScreen = GetScreenByName(Constants.ImprintScreen);

        PrepareScreenChange();
    }

    public void HomeButtonClicked()
    {
        TriggerSoundEffect(SoundEffect.ButtonPop);

        nextScreen = GetScreenByName(Constants.HomeScreen);
        PrepareScreenChange();
    }

    public void ShowSelectGhostScreen()
    {
        CodeControl.Message.Send<UpdateBackgroundMusicMessage>(new UpdateBackgroundMusicMessage(Topic.GHOSTBUSTERS));

        TriggerSoundEffect(SoundEffect.ButtonPop);
        // The topic is stored before the screen changes, so any later Initialize skips the title
        // and opens this topic's selection screen.
        SessionModel.Instance.SelectedTopic = Topic.GHOSTBUSTERS;

        // The screen belongs to the topic controller, so on completion ContainsScreen is false and
        // ScreensRoot is hidden.
        nextScreen = GhostbustersScreenController.GetScreenByName(Constants.SelectCharacterScreen);
        PrepareScreenChange();
    }

    public void ShowSelectAnimalScreen()
    {
        CodeControl.Message.Send<UpdateBackgroundMusicMessage>(new UpdateBackgroundMusicMessage(Topic.PRINCESSES));

        TriggerSoundEffect(SoundEffect.ButtonPop);
        SessionModel.Instance.SelectedTopic = Topic.PRINCESSES;

        nextScreen = PrincessesScreenController.GetScreenByName(Constants.SelectCharacterScreen);
        PrepareScreenChange();
    }

    public void TriggerSoundEffect(SoundEffect effect)
    {
        CodeControl.Message.Send<PlaySoundMessage>(new PlaySoundMessage(effect));
    }

    // Abstract Class Handling
    public override void InitializeContent()
    {
        ScreensRoot.SetActive(true);
        // The home screen is always the first screen this controller shows.
        nextScreen = GetScreenByName(Constants.HomeScreen);

        PrepareScreenChange();
    }

    protected override void OnPanelTransitionCompleteHandler(PanelTransitionCompleteMessage msg)
    {
        // Only screens owned by this controller become currentScreen; topic screens are tracked by
        // their own controllers.
        if (ContainsScreen(msg.CurrentPanel))
        {
            currentScreen = msg.CurrentPanel;

            // Background music is cleared only on the step from a selection screen back to home.
            if (IsCharacterSelectionScreen(msg.PrevPanel) && IsStartScreen(msg.CurrentPanel))
            {
                // Back button clicked from character select screen, clear BG music
                CodeControl.Message.Send<UpdateBackgroundMusicMessage>(new UpdateBackgroundMusicMessage(Topic.NONE));
            }
        }
        else
        {
            // Character Selection Screens
            ScreensRoot.SetActive(false);
        }

        // Runs on both branches so that the next transition is not left blocked.
        EnableNextAnimation();
    }

    protected override PanelSwitcher.Direction GetAnimationDirection()
    {
        // Home to imprint slides top to bottom, and imprint to home slides bottom to top. Any move
        // into character selection also slides bottom to top, and every other pair gets None.
        if (IsStartScreen(currentScreen) && IsImprintScreen(nextScreen)) // Show Imprint Screen
        {
            return PanelSwitcher.Direction.TopToBottom;
        }
        else if (IsImprintScreen(currentScreen) && IsStartScreen(nextScreen)) // Show    Home Screen
        {
            return PanelSwitcher.Direction.BottomToTop;
        }
        else if (IsCharacterSelectionScreen(nextScreen)) // Show Character Selection
        {
            return PanelSwitcher.Direction.BottomToTop;
        }

        return PanelSwitcher.Direction.None;
        // Back Patterns are defined in Child Screen Controllers
    }

    private bool IsStartScreen(GameObject screen)
    {
        // Same name test as HeaderController.IsHomeScreen; both rely on Constants.HomeScreen.
        return screen.name == Constants.HomeScreen;
    }

    private bool IsImprintScreen(GameObject screen)
    {
        return screen.name == Constants.ImprintScreen;
    }

    private bool IsCharacterSelectionScreen(GameObject screen)
    {
        return screen.name == Constants.SelectCharacterScreen;
    }
}

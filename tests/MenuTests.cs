/*
 * Checks the main menu flow: boot, the home and imprint screens, topic and character selection,
 * the tutorial, going back, and returning from a game. Each test drives the game with script lines
 * through GameTest.Play. It then checks the log lines in order, or reads vertical positions with Y
 * and component state by object path. Positions are read after fixed waits such as Transition, so
 * a slide is checked either partway through or once it has ended.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    const string Home = "MainMenu/Screens/HomeScreen";
    const string Imprint = "MainMenu/Screens/ImprintScreen";
    /// <summary>
    /// The trailing slash lets a screen name from Constants be appended directly.
    /// </summary>
    const string Screens = "GhostbustersMenu/Screens/";

    [Fact]
    public void BootOpensHomeWithTheImprintButtonThenHidesTheLoadingPanel()
    {
        // With no lines, Play returns only what the boot logged, because the constructor ran
        // Program.Start and the log has not been read yet.
        string[] logged = Play();

        AssertInOrder(logged, "scene loaded: LoadingScene", "scene loaded: " + Constants.MAIN_SCENE, "shown: " + Home,
            "hidden: MainMenu/Screens/TitleScreen", "shown: Header/ImprintButton", "hidden: Loading/LoadingPanel");
        Assert.DoesNotContain("shown: Header/HomeButton", logged);
        Assert.DoesNotContain("shown: Header/BackButton", logged);
    }

    [Fact]
    public void HomeAndImprintSlideAndSwapTheHeaderButtons()
    {
        Play("MainMenu ImprintButtonClicked", "wait 2");
        // Two seconds in, the imprint screen is still above its resting height of 0; the next 1.5
        // seconds must hide home and swap the header buttons.
        Assert.True(Y(Imprint) > 0);
        AssertInOrder(Play("wait 1.5"), "hidden: " + Home, "hidden: Header/ImprintButton", "shown: Header/HomeButton");

        Play("MainMenu HomeButtonClicked", "wait 2");
        // Home returns from below, so it sits below 0 mid-slide and at 0 once the slide has ended.
        Assert.True(Y(Home) < 0);
        AssertInOrder(Play("wait 1.5"), "hidden: " + Imprint, "shown: Header/ImprintButton", "hidden: Header/HomeButton");
        Assert.Equal(0f, Y(Home));
    }

    [Fact]
    public void TopicChoiceSlidesToItsCharacterSelection()
    {
        // Before any topic is chosen, the logo sits at 768. Choosing a topic must bring it to 0
        // within Transition.
        Assert.Equal(768f, Y("Header/Logo"));

        string[] logged = Play(ToGhostSelection, Transition);

        Assert.Equal(Topic.GHOSTBUSTERS, SessionModel.Instance.SelectedTopic);
        AssertInOrder(logged, "shown: " + Screens + Constants.SelectCharacterScreen, "shown: GhostbustersMenu/Screens",
            "shown: Header/BackButton", "hidden: MainMenu/Screens");
        Assert.Equal(0f, Y("Header/Logo"));
    }

    [Fact]
    public void CharacterChoiceRunsTheTutorialIntoTheGame()
    {
        Play(ToGhostSelection, Transition);

        // Character 1 is chosen, then 0. The session must keep 1, and only one background swap, on
        // Character1, may be logged, so the second choice changes neither.
        string[] logged = Play("GhostbustersMenu CharacterSelected 1", "GhostbustersMenu CharacterSelected 0", "wait 2");
        Assert.Equal(1, SessionModel.Instance.CharacterId);
        Assert.Equal("sprite: " + Screens + "SelectCharacterScreen/Scroll/Viewport/Content/Character1 ActiveCharacterBackground",
            Assert.Single(logged, line => line.EndsWith(" ActiveCharacterBackground")));
        // Once a character is chosen, the animated background must be fully opaque.
        Assert.Equal(1f, Find<Image>("GhostbustersMenu/AnimatedBackground").color.a);
        Assert.Contains("shown: " + Screens + Constants.TutorialBrightnessScreen, logged);

        Play("wait 2");
        // After two more seconds, the Next button is still below 0; it must reach 0 by the
        // placement screen.
        Assert.True(Y("GhostbustersMenu/NextButton") < 0);
        AssertInOrder(Play(Next, Transition, Next, Transition), "shown: " + Screens + Constants.TutorialDarknessScreen,
            "shown: " + Screens + Constants.TutorialPlacementScreen, "shown: GhostbustersMenu/NextButton/LetsGoText");
        Assert.Equal(0f, Y("GhostbustersMenu/NextButton"));

        // The loading panel must be shown before the game scene is logged as loaded.
        AssertInOrder(Play(Next, "wait 0.1"), "shown: Loading/LoadingPanel", "scene loaded: " + Constants.GHOSTBUSTERS_SCENE);
    }

    [Fact]
    public void WithoutInstructionScreensTheGameLoadsAtOnce()
    {
        string[] logged = PlayToGame(ToGhostSelection, "GhostbustersMenu", 0);

        Assert.Contains("scene loaded: " + Constants.GHOSTBUSTERS_SCENE, logged);
        // PlayToGame turns instruction screens off, so the tutorial never appears.
        Assert.DoesNotContain("shown: " + Screens + Constants.TutorialBrightnessScreen, logged);
    }

    [Fact]
    public void BackWalksToThePreviousScreenThenHome()
    {
        // These lines reach the darkness tutorial screen: character 1, a wait for the brightness
        // screen, then Next.
        Play(ToGhostSelection, Transition, "GhostbustersMenu CharacterSelected 1", "wait 4.5", Next, Transition);

        // Two Backs before a single Transition must go back only one screen and play the button
        // sound once, so the second Back changes nothing while the slide runs.
        string[] logged = Play(Back, Back, Transition);
        AssertInOrder(logged, "shown: " + Screens + Constants.TutorialBrightnessScreen, "hidden: " + Screens + Constants.TutorialDarknessScreen);
        Assert.Single(logged, line => line == "sound: Sound plays ButtonPop once");

        AssertInOrder(Play(Back, Transition), "shown: " + Screens + Constants.SelectCharacterScreen);
        // Going back to selection makes the background transparent again and returns the Next
        // button to -80.
        Assert.Equal(0f, Find<Image>("GhostbustersMenu/AnimatedBackground").color.a);
        Assert.Equal(-80f, Y("GhostbustersMenu/NextButton"));
        Play("GhostbustersMenu CharacterSelected 0", "wait 4.5", Back, Transition);
        // After going back, the session still holds the last character chosen.
        Assert.Equal(0, SessionModel.Instance.CharacterId);

        AssertInOrder(Play(Back, Transition), "shown: " + Home, "shown: Header/ImprintButton", "hidden: GhostbustersMenu/Screens");
        // The last Back returns home and puts the logo back at 768, its height at boot.
        Assert.Equal(768f, Y("Header/Logo"));
    }

    [Fact]
    public void ReturnFromAGameOpensTheTopicsCharacterSelection()
    {
        PlayToGame(ToGhostSelection, "GhostbustersMenu", 0);

        // Loading the main scene after a game must open the ghost topic's character selection with
        // its music, and hide the loading panel.
        AssertInOrder(Play("load " + Constants.MAIN_SCENE, Transition), "scene loaded: " + Constants.MAIN_SCENE,
            "shown: " + Screens + Constants.SelectCharacterScreen, "sound: Sound/Music plays GhostbustersMusic",
            "shown: Header/BackButton", "hidden: Loading/LoadingPanel");
        Assert.Equal(0f, Y("Header/Logo"));

        // Going back and then choosing the topic again must show the topic screens again and leave
        // the selection screen findable.
        AssertInOrder(Play(Back, Transition, ToGhostSelection, Transition), "shown: MainMenu/Screens", "shown: Header/ImprintButton",
            "shown: GhostbustersMenu/Screens", "shown: Header/BackButton");
        Assert.NotNull(GameObject.Find(Screens + Constants.SelectCharacterScreen));
    }
}

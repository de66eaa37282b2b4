// The host's part: what Unity itself does for the game's scripts, and no game logic. It builds the scenes
// from the project's components and blank placeholder art (sprites, clips and materials that have only a
// name), as Unity's editor would have set them up, opens the loading scene and runs frames, then reads
// standard input, one tap or event a line:
//   wait <seconds>                   runs that many seconds of frames
//   <object path> <method> [args]    calls that method on the object's components, as a button, an animation
//                                    event or a curve would (args are read as the parameters' types; an
//                                    AnimationEvent is made from a text and a float)
//   load <scene>                     loads a scene, as the game scenes' own controls would
// What a player would see or hear is the stand-ins' log on standard output.
using System;
using System.Globalization;
using System.Linq;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Drives the game from text. Start resets the engine, registers a builder for each of the four
/// scenes and queues the loading scene, then Main passes each line of standard input to Run. Run
/// splits the line into words, and Follow turns them into frames of time, a queued scene load or a
/// by-name method call on one object's components. The engine runs a builder when its scene loads,
/// and the builder wires the game's components to each other and to named placeholder assets
/// through Make, Add and Placeholder. Objects that are built inactive keep their scripts asleep
/// until something activates them.
/// </summary>
public static class Program
{
    public const string LOADING_SCENE = "LoadingScene";

    public static void Main()
    {
        // Start must come first: it registers the scenes that commands name and runs the first
        // second, in which the loading scene is built and its active scripts wake.
        Start();

        // ReadLine gives null only at the end of input, so a blank line still reaches Run, which
        // ignores it.
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Run(line);
        }
    }

    /// <summary>
    /// Opens the loading scene on a clean engine and runs the first second.
    /// </summary>
    public static void Start()
    {
        // Reset also clears registered scenes and message listeners, so registration must follow
        // it, and a second Start begins with nothing left from an earlier run.
        Engine.Reset();
        Engine.RegisterScene(LOADING_SCENE, BuildLoadingScene);
        Engine.RegisterScene(Constants.MAIN_SCENE, BuildMainScene);
        Engine.RegisterScene(Constants.GHOSTBUSTERS_SCENE, BuildGhostbustersScene);
        Engine.RegisterScene(Constants.PRINCESSES_SCENE, BuildPrincessesScene);
        // The load is only requested here; the engine builds the scene at the start of the next
        // frame it runs.
        SceneManager.LoadSceneAsync(LOADING_SCENE);
        // At 1/60 s a frame this is 60 frames: the first builds the loading scene and wakes its
        // scripts, and the rest let their Start and Update run before any command.
        Engine.RunSeconds(1);
    }

    public static void Run(string line)
    {
        // Runs of spaces count as one, so an object path can never contain a space.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        bool followed;

        try
        {
            // A blank line counts as followed and does nothing. Exceptions from a called script
            // are logged inside Engine, so what is caught here is mostly input that fails to
            // parse, such as "wait soon", or too few words for an AnimationEvent parameter.
            followed = words.Length == 0 || Follow(words);
        }
        catch (Exception)
        {
            followed = false;
        }

        if (!followed)
        {
            Console.WriteLine("can't follow: " + line);
        }
    }

    static bool Follow(string[] words)
    {
        // "wait 0.5" runs Math.Round(0.5 × 60) = 30 frames; a negative time, or one under 1/120 s,
        // runs none.
        if (words.Length == 2 && words[0] == "wait")
        {
            Engine.RunSeconds(float.Parse(words[1], CultureInfo.InvariantCulture));
            return true;
        }

        // This only queues the scene: nothing is built until a later wait runs a frame, and an
        // unregistered name is reported then, so the command still counts as followed.
        if (words.Length == 2 && words[0] == "load")
        {
            SceneManager.LoadSceneAsync(words[1]);
            return true;
        }

        // A single word, or "wait" or "load" with more than one argument, falls through to here
        // and is treated as an object path.
        GameObject target = words.Length > 1 ? GameObject.Find(words[0]) : null;
        // Returns false when no object has that path or none of its components has that method; if
        // several components have it, each one is called.
        return target != null && Engine.CallWithText(target, words[1], words.Skip(2).ToArray());
    }

    // -----------------------------------
    // Scenes
    // -----------------------------------
    static void BuildLoadingScene()
    {
        LoadingScreenController loading = Add<LoadingScreenController>("Loading");
        loading.RootPanel = Make("LoadingPanel", loading.gameObject);

        SoundController sound = Add<SoundController>("Sound");
        // Only roots that are not kept are destroyed on a load, together with their children, so
        // the Music child survives along with this root.
        sound.gameObject.AddComponent<DontDestroyOnLoad>();
        sound.EffectsSource = sound.gameObject.AddComponent<AudioSource>();
        sound.MusicSource = Add<AudioSource>("Music", sound.gameObject);
        // A placeholder carries only a name, and the sound log prints that name, for example
        // "plays ButtonPop once".
        sound.TitleScreenSound = Placeholder<AudioClip>("TitleScreenSFX");
        sound.ButtonPopSound = Placeholder<AudioClip>("ButtonPop");
        sound.GhostbustersMusic = Placeholder<AudioClip>("GhostbustersMusic");
        sound.PrincessesMusic = Placeholder<AudioClip>("PrincessesMusic");
    }

    static void BuildMainScene()
    {
        Add<PanelSwitcher>("PanelSwitcher");

        HeaderController header = Add<HeaderController>("Header");
        header.HomeButton = Make("HomeButton", header.gameObject, false);
        header.ImprintButton = Make("ImprintButton", header.gameObject, false);
        header.BackButton = Make("BackButton", header.gameObject, false);
        header.Logo = Make("Logo", header.gameObject);

        MainMenuController menu = Add<MainMenuController>("MainMenu");
        menu.HeaderController = header;
        menu.ScreensRoot = Make("Screens", menu.gameObject);
        // TitleScreen is the only active child of Screens, so AbstractMenuController.Initialize
        // takes it as the screen the first transition leaves.
        Make("TitleScreen", menu.ScreensRoot);
        Make(Constants.HomeScreen, menu.ScreensRoot, false);
        // The imprint screen starts inactive, so the tab scripts built on it get Awake and
        // OnEnable only when it is activated.
        BuildImprint(Make(Constants.ImprintScreen, menu.ScreensRoot, false));
        menu.GhostbustersScreenController = BuildTopicMenu("GhostbustersMenu", Topic.GHOSTBUSTERS, menu);
        menu.PrincessesScreenController = BuildTopicMenu("PrincessesMenu", Topic.PRINCESSES, menu);
    }

    static void BuildImprint(GameObject imprint)
    {
        TabContentController tabs = imprint.AddComponent<TabContentController>();
        // The length of this array decides how many tabs and content panels are made.
        tabs.Buttons = new TabButton[2];

        for (int i = 0; i < tabs.Buttons.Length; i++)
        {
            TabButton tab = Add<TabButton>("Tab" + i, imprint);
            tab.TargetContent = Make("Content" + i, imprint);
            tab.DefaultTextColor = new Color(0.5f, 0.5f, 0.5f, 1f);
            tab.ActiveTextColor = Color.white;
            Add<Text>("Label", tab.gameObject).text = "Tab " + i;
            tabs.Buttons[i] = tab;
        }
    }

    static TopicMenuController BuildTopicMenu(string name, Topic topic, MainMenuController mainMenu)
    {
        TopicMenuController menu = Add<TopicMenuController>(name);
        menu.MenuController = mainMenu;
        menu.ScreenTopic = topic;
        // Unlike the main menu's Screens, this root and all four of its screens start inactive;
        // AbstractMenuController shows the root when a transition's next screen is one of its
        // children.
        menu.ScreensRoot = Make("Screens", menu.gameObject, false);
        GameObject selection = Make(Constants.SelectCharacterScreen, menu.ScreensRoot, false);
        Make(Constants.TutorialBrightnessScreen, menu.ScreensRoot, false);
        Make(Constants.TutorialDarknessScreen, menu.ScreensRoot, false);
        Make(Constants.TutorialPlacementScreen, menu.ScreensRoot, false);

        menu.CharacterBackgroundSwitcher = BuildCharacterPage(selection);
        menu.AnimatedBackgroundImage = Add<FadeImageAlpha>("AnimatedBackground", menu.gameObject);
        // No frame runs between these two lines, so the Image is already present when
        // FadeImageAlpha's Awake runs.
        menu.AnimatedBackgroundImage.gameObject.AddComponent<Image>();

        // This 200 by 80 rect replaces the 1024 by 768 default, and a RectTransformFlyIn on this
        // button would move it by these sizes.
        menu.NextButton = Make("NextButton", menu.gameObject, width: 200, height: 80);
        NextButtonTextSwitcher label = menu.NextButton.AddComponent<NextButtonTextSwitcher>();
        label.NextText = Add<Text>("NextText", menu.NextButton).gameObject;
        label.LetsGoText = Add<Text>("LetsGoText", menu.NextButton).gameObject;
        label.NextText.GetComponent<Text>().text = "Next";
        label.LetsGoText.GetComponent<Text>().text = "Let's go";
        return menu;
    }

    /// <summary>
    /// Two pages of characters in a ScrollRect; each character's button calls the topic menu's
    /// CharacterSelected with its index.
    /// </summary>
    static BackgroundSwitcher BuildCharacterPage(GameObject selection)
    {
        ScrollRect scroll = Add<ScrollRect>("Scroll", selection);
        scroll.viewport = (RectTransform)Make("Viewport", scroll.gameObject).transform;
        // The content is 2048 wide: two 1024-wide pages side by side, one per character and per
        // dot.
        scroll.content = (RectTransform)Make("Content", scroll.viewport.gameObject, width: 2048).transform;
        scroll.horizontalScrollbar = Add<Scrollbar>("Scrollbar", scroll.gameObject);

        ProgressDots dots = Add<ProgressDots>("Dots", selection);
        dots.Panel = (RectTransform)dots.transform;
        dots.NormalDotSprite = Placeholder<Sprite>("Dot");
        dots.ActiveDotSprite = Placeholder<Sprite>("ActiveDot");
        Add<Image>("Dot0", dots.gameObject);
        Add<Image>("Dot1", dots.gameObject);
        scroll.gameObject.AddComponent<SnapScrollView>().ProgressBar = dots;

        BackgroundSwitcher backgrounds = selection.AddComponent<BackgroundSwitcher>();
        backgrounds.DefaultBackground = Placeholder<Sprite>("CharacterBackground");
        backgrounds.ActiveBackground = Placeholder<Sprite>("ActiveCharacterBackground");
        // The array's length decides how many characters are made below.
        backgrounds.BackgroundImages = new GameObject[2];

        for (int i = 0; i < backgrounds.BackgroundImages.Length; i++)
        {
            GameObject item = Make("Character" + i, scroll.content.gameObject, width: 256);
            // Item i sits at 384 + 1024·i, so the first spans 384 to 640 with its 256 width,
            // centred at 512, the middle of its page; the second sits at 1408.
            item.transform.localPosition = new Vector3(384 + 1024 * i, 0, 0);
            item.AddComponent<Image>();
            item.AddComponent<CanvasGroup>();
            item.AddComponent<FadeItem>().scrollRect = scroll;
            backgrounds.BackgroundImages[i] = item;
        }

        return backgrounds;
    }

    static void BuildGhostbustersScene()
    {
        // The load has already destroyed every root that was not kept, so these objects are built
        // fresh on each visit.
        GameObject container = BuildGameScene();

        GameObject burnie = BuildCharacter("Burnie", container);
        Animator burnieAnimator = burnie.GetComponent<Animator>();
        // The eye controller and TriggerState share the Animator that BuildCharacter added, so
        // their triggers and bools all log under this object.
        burnie.AddComponent<BurnieEyeController>().burnieAniControl = burnieAnimator;
        burnie.AddComponent<BlinkByAnimCurve>();
        Add<SkinnedMeshRenderer>("Mesh", burnie);
        burnie.AddComponent<TriggerState>().anim = burnieAnimator;
        burnie.AddComponent<PlayParticle>().particles = new[] { Add<ParticleSystem>("Fire0", burnie), Add<ParticleSystem>("Fire1", burnie) };

        GameObject skelter = BuildCharacter("Skelter", container);
        SkelterGlowCurve glow = skelter.AddComponent<SkelterGlowCurve>();
        glow.helterSkelterGhost = Make("Ghost", skelter);
        // The builder runs with logging off, so this first material assignment prints no line.
        glow.helterSkelterGhost.AddComponent<Renderer>().material = Placeholder<Material>("GhostGlow");
        GameObject hologram = Make("Hologram", skelter);
        hologram.AddComponent<HologramController>().Items = new[] { Make("Item0", hologram), Make("Item1", hologram), Make("Item2", hologram) };
    }

    static void BuildPrincessesScene()
    {
        GameObject container = BuildGameScene();

        GameObject hare = BuildCharacter("Schneehase", container);
        hare.GetComponent<Animator>().layerNames = new[] { "Base", "Tail" };
        hare.AddComponent<SchneehaseStatechanger>();
        SchneehasenWiggles wiggles = hare.AddComponent<SchneehasenWiggles>();
        wiggles.noseWiggleAudioClip = Placeholder<AudioClip>("NoseWiggle");
        wiggles.tailWiggleAudioClip = Placeholder<AudioClip>("TailWiggle");
        SwitchFrozenMaterial frozen = hare.AddComponent<SwitchFrozenMaterial>();
        frozen.unfrozenMaterial = Placeholder<Material>("Fur");
        frozen.frozenMaterial = Placeholder<Material>("Ice");
        // Because Fur is already stored, only a switch to Ice, or back from it, logs a material
        // line.
        Add<SkinnedMeshRenderer>("Mesh", hare).material = frozen.unfrozenMaterial;
        hare.AddComponent<AnimLayerOpacity>();
        hare.AddComponent<SwirlParticlePlay>().snowflakes = new[] { Add<ParticleSystem>("Snowflakes0", hare), Add<ParticleSystem>("Snowflakes1", hare) };

        GameObject princess = BuildCharacter("Princess", container);
        ActivateFoodItem food = princess.AddComponent<ActivateFoodItem>();
        food.activeObject = Make("Food", princess, false);
        food.eatParticles = Add<ParticleSystem>("EatParticles", princess);
        princess.AddComponent<TriggerParticles>().particles = new[] { Add<ParticleSystem>("Sparkles0", princess), Add<ParticleSystem>("Sparkles1", princess) };
    }

    /// <summary>
    /// What both game scenes share: the character container, the session's character, the interaction with
    /// its global FSM, and the action button that the global FSM enables once the animation starts.
    /// </summary>
    static GameObject BuildGameScene()
    {
        GameObject container = Make("CharacterContainer");
        container.tag = "CharacterContainer";
        Add<SessionModelController>("SessionModelController");

        Button actionButton = Add<Button>("ActionButton");
        // The button stays disabled until the Global FSM enters the state for StartAnimationEvent.
        actionButton.interactable = false;
        GameObject smoke = Add<ParticleSystem>("Smoke").gameObject;

        InteractionController interaction = Add<InteractionController>("Interaction");
        interaction.GlobalFSM = AddFsm(interaction.gameObject, "Global");
        // The keys are the event names these fields hold at build time; sending one runs its
        // actions' OnEnter, and any other name is only logged.
        interaction.GlobalFSM.SetState(interaction.StartAnimationEvent,
            new SetButtonInteractable { Button = new FsmGameObject { Value = actionButton.gameObject }, Interactable = true });
        interaction.GlobalFSM.SetState(interaction.CharacterKillEvent, new PlayParticles { ParticleObject = new FsmGameObject { Value = smoke } });
        interaction.GlobalFSM.SetState(interaction.CharacterSpawnEvent, new StopParticles { ParticleObject = new FsmGameObject { Value = smoke } });
        return container;
    }

    static GameObject BuildCharacter(string name, GameObject container)
    {
        // Every character is a child of the container and gets one Animator and a CharacterModel
        // with an Animation FSM and a Sound FSM.
        GameObject character = Make(name, container);
        character.AddComponent<Animator>();
        CharacterModel model = character.AddComponent<CharacterModel>();
        model.AnimationFSM = AddFsm(character, "Animation");
        model.SoundFSM = AddFsm(character, "Sound");
        return character;
    }

    // -----------------------------------
    // Building helpers
    // -----------------------------------
    static PlayMakerFSM AddFsm(GameObject gameObject, string fsmName)
    {
        PlayMakerFSM fsm = gameObject.AddComponent<PlayMakerFSM>();
        // The name appears in every "fsm:" log line and tells the Global, Animation and Sound
        // machines apart.
        fsm.FsmName = fsmName;
        return fsm;
    }

    static GameObject Make(string name, GameObject parent = null, bool active = true, float width = 1024, float height = 768)
    {
        var gameObject = new GameObject(name);
        // With a null parent the object is a scene root, so the next load destroys it unless it is
        // kept.
        gameObject.transform.SetParent(parent?.transform);
        ((RectTransform)gameObject.transform).rect = new Rect(0, 0, width, height);
        // This is set after the parent. Scripts on an inactive object, or under one, wait for
        // Awake until the object is active in the hierarchy.
        gameObject.SetActive(active);
        return gameObject;
    }

    static T Add<T>(string name, GameObject parent = null) where T : Component, new()
    {
        // The object Add makes is always active and has the default rect.
        return Make(name, parent).AddComponent<T>();
    }

    static T Placeholder<T>(string name) where T : UnityEngine.Object, new()
    {
        // Only the name is set, and the logs show the asset by this name.
        return new T { name = name };
    }
}

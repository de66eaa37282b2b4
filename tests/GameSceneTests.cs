/*
 * Checks the game scenes that follow a character choice by playing script lines through
 * GameTest.Play and matching the log lines they produce. Each test first reaches a scene, either
 * through PlayToGame (a topic and character with the tutorial off) or by loading the scene
 * directly. It then plays more lines and checks the order of the log with AssertInOrder, or reads
 * component state found by path. Play clears the captured log after each call, so every check sees
 * only the lines from its own call.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameSceneTests : GameTest
{
    /// <summary>
    /// This is the princess topic's counterpart of ToGhostSelection; it is passed with
    /// "PrincessesMenu" to PlayToGame.
    /// </summary>
    const string ToPrincessSelection = "MainMenu ShowSelectAnimalScreen";
    /// <summary>
    /// These paths serve both as log text and as arguments to GameObject.Find, which matches the
    /// first name only among root objects, so CharacterContainer has to be a root.
    /// </summary>
    const string Burnie = "CharacterContainer/Burnie";
    const string Skelter = "CharacterContainer/Skelter";
    const string Hare = "CharacterContainer/Schneehase";
    const string Princess = "CharacterContainer/Princess";

    [Fact]
    public void OnlyTheChosenCharacterIsShownAndDriven()
    {
        string[] logged = PlayToGame(ToGhostSelection, "GhostbustersMenu", 1);
        AssertInOrder(logged, "scene loaded: " + Constants.GHOSTBUSTERS_SCENE, "hidden: " + Burnie);
        // The load alone must not send START_ANIMATION; it is expected only during the one-second
        // wait played next.
        Assert.DoesNotContain("fsm: Interaction Global got START_ANIMATION", logged);
        // Find returns null for objects that are not active in the hierarchy, so a non-null result
        // shows that Skelter is visible.
        Assert.NotNull(GameObject.Find(Skelter));

        AssertInOrder(Play("wait 1"), "fsm: Interaction Global got START_ANIMATION",
            "fsm: " + Skelter + " Animation got START_ANIMATION", "fsm: " + Skelter + " Sound got START_ANIMATION");
        // Two taps in a row must log KILL_CHARACTER and then SPAWN_CHARACTER, each sent first to
        // Interaction Global and then on to Skelter's machines.
        AssertInOrder(Play("Interaction OnActionButtonTappedHandler", "Interaction OnActionButtonTappedHandler"),
            "fsm: Interaction Global got KILL_CHARACTER", "fsm: " + Skelter + " Animation got KILL_CHARACTER",
            "fsm: Interaction Global got SPAWN_CHARACTER", "fsm: " + Skelter + " Sound got SPAWN_CHARACTER");
    }

    [Fact]
    public void ACharacterIdWithNoCharacterLeavesAllHidden()
    {
        // The id is set before the scene loads. Both characters end up hidden and an error is
        // logged, so id 2 matches no character in this scene.
        SessionModel.Instance.CharacterId = 2;

        AssertInOrder(Play("load " + Constants.GHOSTBUSTERS_SCENE, "wait 0.1"),
            "hidden: " + Burnie, "hidden: " + Skelter, "error: Active character is null.");
    }

    [Fact]
    public void FsmStatesRunTheProjectsActions()
    {
        Play("load " + Constants.GHOSTBUSTERS_SCENE, "wait 0.1");
        Assert.False(Find<Button>("ActionButton").interactable);

        // The events are sent directly, with no character choice. Together they must log the
        // button becoming interactable, then Smoke playing, then Smoke stopping, in that order.
        AssertInOrder(Play("Interaction SendEvent START_ANIMATION", "Interaction SendEvent KILL_CHARACTER", "Interaction SendEvent SPAWN_CHARACTER"),
            "button: ActionButton interactable True", "particles: Smoke play", "particles: Smoke stop");
    }

    [Fact]
    public void BurnieEventsAndBlinkCurve()
    {
        PlayToGame(ToGhostSelection, "GhostbustersMenu", 0);

        // Fire1 play is expected twice after Fire0, so FireParticle and FireSingle 1 together must
        // log Fire0 once and Fire1 twice.
        AssertInOrder(Play(Burnie + " ShutEyes 1", Burnie + " ShutEyes 2", Burnie + " Derp", Burnie + " TriggerAnim Laugh",
                Burnie + " FireParticle", Burnie + " FireSingle 1"),
            "animator: " + Burnie + " closeEyes = True", "animator: " + Burnie + " closeEyes = False", "animator: " + Burnie + " trigger DERP",
            "animator: " + Burnie + " trigger Laugh", "particles: " + Burnie + "/Fire0 play", "particles: " + Burnie + "/Fire1 play",
            "particles: " + Burnie + "/Fire1 play");

        // A blink value of 0.5 must reach the mesh's first blend shape as 50, so the 0 to 1 value
        // is scaled by 100.
        Play(Burnie + " SetFloat blink 0.5", "wait 0.1");
        Assert.Equal(50f, Find<SkinnedMeshRenderer>(Burnie + "/Mesh").GetBlendShapeWeight(0));
    }

    [Fact]
    public void SkelterGlowsByCurveAndItsHologramShowsOneItem()
    {
        PlayToGame(ToGhostSelection, "GhostbustersMenu", 1);

        Play(Skelter + " SetFloat GlowCurve 0.25", "wait 0.1");

        // Color's multiply operator scales alpha too, so the expected emission is 0.25 in all four
        // channels.
        Assert.Equal(Color.white * 0.25f, Find<Renderer>(Skelter + "/Ghost").material.GetColor("_EmissionColor"));
        // Exactly one of Item0 to Item2 may be findable, that is, active in the hierarchy.
        Assert.Single(Enumerable.Range(0, 3), i => GameObject.Find(Skelter + "/Hologram/Item" + i) != null);
    }

    [Fact]
    public void HareEventsLayersStanceAndWiggles()
    {
        string stance = "animator: " + Hare + " standing";
        // Single fails unless the boot and load logged exactly one stance line. That line is kept
        // to compare with the stance after 20 seconds.
        string initialStance = PlayToGame(ToPrincessSelection, "PrincessesMenu", 0).Single(line => line.StartsWith(stance));

        // The "melted" material must log "Invalid String" instead of a material line.
        AssertInOrder(Play(Hare + " SetMaterial frozen", Hare + " SetMaterial unfrozen", Hare + " SetMaterial melted",
                Hare + " PlayParticles", Hare + " StopParticles"),
            "material: " + Hare + "/Mesh Ice", "material: " + Hare + "/Mesh Fur", "Invalid String",
            "particles: " + Hare + "/Snowflakes0 play", "particles: " + Hare + "/Snowflakes1 play", "particles: " + Hare + "/Snowflakes1 stop");

        Animator animator = Find<Animator>(Hare);
        // Base is layer 0, and SetAnimatorValue is expected to set layer 1.
        Play(Hare + " SetLayerOpacity Base 0.3", Hare + " SetAnimatorValue 0.7", "wait 0.1");
        Assert.Equal(0.3f, animator.GetLayerWeight(0));
        Assert.Equal(0.7f, animator.GetLayerWeight(1));
        // A later layerBlend on the same layer replaces the 0.7 set before.
        Play(Hare + " SetFloat layerBlend 0.2", "wait 0.1");
        Assert.Equal(0.2f, animator.GetLayerWeight(1));

        // First throws if no stance line is logged within 20 seconds, and the first one logged
        // must differ from the initial stance.
        Assert.NotEqual(initialStance, Play("wait 20").First(line => line.StartsWith(stance)));
        string[] wiggles = Play("wait 4");
        // The two wiggles are checked separately, so neither has to come before the other; each
        // only needs its own sound after its trigger.
        AssertInOrder(wiggles, "animator: " + Hare + " trigger noseWiggle", "sound: " + Hare + " plays NoseWiggle once");
        AssertInOrder(wiggles, "animator: " + Hare + " trigger TailWiggle", "sound: " + Hare + " plays TailWiggle once");
    }

    [Fact]
    public void PrincessEatsAndSparkles()
    {
        PlayToGame(ToPrincessSelection, "PrincessesMenu", 1);

        // ActivateSubobject 1 must show Food and 2 must hide it; the particle calls must then
        // play, stop and sparkle in the order given.
        AssertInOrder(Play(Princess + " ActivateSubobject 1", Princess + " ActivateSubobject 2", Princess + " StartEatParticles",
                Princess + " StopEatParticles", Princess + " TriggerParticle 1"),
            "shown: " + Princess + "/Food", "hidden: " + Princess + "/Food", "particles: " + Princess + "/EatParticles play",
            "particles: " + Princess + "/EatParticles stop", "particles: " + Princess + "/Sparkles1 play");
    }
}

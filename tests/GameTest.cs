using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Starts the example's game on a clean engine and a fresh session, with the log captured.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected const string ToGhostSelection = "MainMenu ShowSelectGhostScreen";
    protected const string Next = "GhostbustersMenu TutorialNextButtonClicked";
    protected const string Back = "Header OnBackButtonClicked";
    protected const string Transition = "wait 3.5";

    readonly TextWriter console = Console.Out;
    readonly StringWriter log = new StringWriter();

    protected GameTest()
    {
        Console.SetOut(log);
        SessionModel.Instance.SelectedTopic = Topic.NONE;
        SessionModel.Instance.CharacterId = 0;
        SessionModel.Instance.ShowInstructionScreens = true;
        Program.Start();
    }

    public void Dispose() => Console.SetOut(console);

    /// <summary>
    /// Plays the lines and returns what was logged since the last call, the boot included.
    /// </summary>
    protected string[] Play(params string[] lines)
    {
        foreach (string line in lines)
        {
            Program.Run(line);
        }

        string[] logged = log.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
        log.GetStringBuilder().Clear();
        return logged;
    }

    /// <summary>
    /// Chooses a topic's character with the tutorial off, so its game scene loads.
    /// </summary>
    protected string[] PlayToGame(string topicButton, string topicMenu, int characterId)
    {
        SessionModel.Instance.ShowInstructionScreens = false;
        return Play(topicButton, Transition, topicMenu + " CharacterSelected " + characterId, "wait 2");
    }

    protected static void AssertInOrder(string[] logged, params string[] expected)
    {
        int at = 0;
        foreach (string line in expected)
        {
            at = Array.IndexOf(logged, line, at) + 1;
            Assert.True(at > 0, "missing, or out of order: " + line + "\n" + string.Join("\n", logged));
        }
    }

    protected static T Find<T>(string path) => GameObject.Find(path).GetComponent<T>();

    protected static float Y(string path) => GameObject.Find(path).transform.localPosition.y;
}

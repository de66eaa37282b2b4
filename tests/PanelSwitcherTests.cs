/*
 * Drives a panel switcher with a start message and uses the completion message it broadcasts to
 * check the result: the next screen ends active, the old one inactive, and both are back at their
 * starting offset. A right-to-left switch must still be running after two seconds, while a switch
 * with no direction must finish with no time passing.
 */
using CodeControl;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PanelSwitcherTests
{
    [Theory]
    [InlineData(PanelSwitcher.Direction.RightToLeft, 3.1f)]
    [InlineData(PanelSwitcher.Direction.None, 0f)]
    public void SwitchesScreensAndReportsBoth(PanelSwitcher.Direction direction, float seconds)
    {
        Engine.Reset();
        new GameObject("Switcher").AddComponent<PanelSwitcher>();
        GameObject current = MakeScreen("Current", true);
        GameObject next = MakeScreen("Next", false);
        Engine.RunFrame();
        PanelTransitionCompleteMessage completed = null;
        Message.AddListener<PanelTransitionCompleteMessage>(msg => completed = msg);

        Message.Send(new StartPanelTransitionMessage(current, next, direction));
        // Only the animated case checks the midpoint, where both screens are visible at once.
        if (direction != PanelSwitcher.Direction.None)
        {
            Engine.RunSeconds(2f);
            Assert.Null(completed);
            Assert.True(next.activeSelf && current.activeSelf);
        }
        Engine.RunSeconds(seconds);

        Assert.Same(current, completed.PrevPanel);
        Assert.Same(next, completed.CurrentPanel);
        Assert.True(next.activeSelf);
        Assert.False(current.activeSelf);
        Assert.Equal(new Vector3(10, 20, 0), next.transform.localPosition);
        Assert.Equal(new Vector3(10, 20, 0), current.transform.localPosition);
    }

    /// <summary>
    /// Screens are 800 by 600 with an anchored position of (10, 20), which the final asserts expect
    /// back as local position (10, 20, 0).
    /// </summary>
    static GameObject MakeScreen(string name, bool active)
    {
        var screen = new GameObject(name);
        var rectTransform = (RectTransform)screen.transform;
        rectTransform.rect = new Rect(0, 0, 800, 600);
        rectTransform.anchoredPosition = new Vector2(10, 20);
        screen.SetActive(active);
        return screen;
    }
}

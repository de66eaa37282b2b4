/*
 * Plays UI events through the game harness to check the imprint tabs and the character scroll,
 * where drags snap to whole pages, items fade and page dots follow. A separate class checks the
 * phone-or-tablet choice against screen size.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WidgetTests : GameTest
{
    const string Imprint = "MainMenu/Screens/ImprintScreen/";
    const string Page = "GhostbustersMenu/Screens/SelectCharacterScreen/";
    const string Scroll = Page + "Scroll";
    const string Items = Page + "Scroll/Viewport/Content/Character";

    [Fact]
    public void ImprintTabsSwitchTheirContent()
    {
        Play("MainMenu ImprintButtonClicked", Transition);
        Assert.Equal(Color.white, Find<Text>(Imprint + "Tab0/Label").color);

        AssertInOrder(Play(Imprint + "Tab1 ButtonClicked"), "sound: Sound plays ButtonPop once", "hidden: " + Imprint + "Content0",
            "shown: " + Imprint + "Content1");
        Assert.Equal(Color.white, Find<Text>(Imprint + "Tab1/Label").color);
        Assert.NotEqual(Color.white, Find<Text>(Imprint + "Tab0/Label").color);
        // Clicking the tab that is already selected yields no events at all.
        Assert.Empty(Play(Imprint + "Tab1 ButtonClicked"));

        // Leaving and reopening the imprint screen puts it back on the first tab.
        AssertInOrder(Play("MainMenu HomeButtonClicked", Transition, "MainMenu ImprintButtonClicked", Transition),
            "shown: " + Imprint + "Content0", "hidden: " + Imprint + "Content1");
        Assert.Equal(Color.white, Find<Text>(Imprint + "Tab0/Label").color);
    }

    [Fact]
    public void DragsSnapBetweenCharacterPagesAndItemsFadeAtTheEdges()
    {
        Play(ToGhostSelection, Transition, Scroll + " OnBeginDrag", Scroll + " set_horizontalNormalizedPosition 0.3", "wait 0.1");
        // Partway through a drag, the first item is neither opaque nor fully faded.
        Assert.InRange(Find<CanvasGroup>(Items + "0").alpha, 0.01f, 0.99f);

        // Released at 0.45, short of halfway, the drag still settles on the second page within
        // five seconds and fades the first item out completely.
        AssertInOrder(Play(Scroll + " set_horizontalNormalizedPosition 0.45", Scroll + " OnEndDrag", "wait 5"), "sprite: " + Page + "Dots/Dot1 ActiveDot");
        ScrollRect scrollRect = Find<ScrollRect>(Scroll);
        Assert.True(scrollRect.horizontalNormalizedPosition > 0.99f);
        Assert.Equal(0f, Find<CanvasGroup>(Items + "0").alpha);
        Assert.Equal(1f, Find<CanvasGroup>(Items + "1").alpha);

        // Released at 0.8 after starting from the last page, the scroll settles back there.
        Play(Scroll + " OnBeginDrag", Scroll + " set_horizontalNormalizedPosition 0.8", Scroll + " OnEndDrag", "wait 5");
        Assert.True(scrollRect.horizontalNormalizedPosition > 0.99f);

        AssertInOrder(Play(Scroll + " ScrollToPage 0", "wait 5"), "sprite: " + Page + "Dots/Dot0 ActiveDot");
        Assert.True(scrollRect.horizontalNormalizedPosition < 0.01f);
        Assert.Equal(1f, Find<CanvasGroup>(Items + "0").alpha);
    }
}

public class ScreenUtilTests
{
    [Fact]
    public void PhysicalHeightChoosesPhoneOrTablet()
    {
        // 1136 pixels at 326 dpi is about 3.5 inches tall and counts as a phone, while 2048 pixels
        // at 264 dpi, about 7.8 inches, counts as a tablet.
        Screen.dpi = 326;
        Display.main.renderingHeight = 1136;
        Assert.True(ScreenUtil.UsePhoneScene());

        Screen.dpi = 264;
        Display.main.renderingHeight = 2048;
        Assert.False(ScreenUtil.UsePhoneScene());

        // An unknown dpi of zero falls back to phone, but the editor flag turns the same case into
        // false, so the flag is cleared again afterwards.
        Screen.dpi = 0;
        Assert.True(ScreenUtil.UsePhoneScene());

        Application.isEditor = true;
        Assert.False(ScreenUtil.UsePhoneScene());
        Application.isEditor = false;
    }
}

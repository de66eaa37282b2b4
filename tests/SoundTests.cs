/*
 * Checks sound order: the title effect at launch, then music and a pop on entering ghost
 * selection, then a pop and silence on going back.
 */
using Xunit;

public class SoundTests : GameTest
{
    [Fact]
    public void TheMenusSoundsAndMusicAreHeard()
    {
        AssertInOrder(Play(), "sound: Sound plays TitleScreenSFX once");
        AssertInOrder(Play(ToGhostSelection, Transition), "sound: Sound/Music plays GhostbustersMusic", "sound: Sound plays ButtonPop once");
        AssertInOrder(Play(Back, Transition), "sound: Sound plays ButtonPop once", "sound: Sound/Music stops");
    }
}

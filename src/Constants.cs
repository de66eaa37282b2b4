/// <summary>
/// Scene names and screen GameObject names. Screens are matched by name, so these must match the scenes.
/// </summary>
public static class Constants
{
    public const string MAIN_SCENE = "MainScene";
    public const string GHOSTBUSTERS_SCENE = "GhostbustersScene";
    public const string PRINCESSES_SCENE = "PrincessesScene";

    public const string HomeScreen = "HomeScreen";
    public const string ImprintScreen = "ImprintScreen";
    public const string SelectCharacterScreen = "SelectCharacterScreen";
    public const string TutorialBrightnessScreen = "TutorialBrightnessScreen";
    public const string TutorialDarknessScreen = "TutorialDarknessScreen";
    public const string TutorialPlacementScreen = "TutorialPlacementScreen";
}

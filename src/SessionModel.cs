/// <summary>
/// The player's choices in this session. The one instance outlives scene loads, so the main menu can
/// return to the chosen topic and the game scene can show the chosen character.
/// </summary>
public class SessionModel
{
    public static readonly SessionModel Instance = new SessionModel();

    public Topic SelectedTopic = Topic.NONE;
    public int CharacterId;
    public bool ShowInstructionScreens = true;
}

using CodeControl;

/// <summary>
/// Carries the selected topic for listeners that update background music.
/// </summary>
public class UpdateBackgroundMusicMessage : Message
{
    public Topic SelectedTopic;

    public UpdateBackgroundMusicMessage(Topic selectedTopic)
    {
        SelectedTopic = selectedTopic;
    }
}

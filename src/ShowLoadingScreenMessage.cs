/*
 * Message telling a loading screen to show or hide, with the topic being loaded.
 */
using UnityEngine;
using CodeControl;

public class ShowLoadingScreenMessage : Message
{
    public bool Visible;
    public Topic SelectedTopic;
    
    public ShowLoadingScreenMessage(bool visible, Topic selectedTopic)
	{
        Visible = visible;
        SelectedTopic = selectedTopic;
    }
}

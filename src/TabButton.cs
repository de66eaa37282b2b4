/*
 * Tab header that colours its label by active state and, when clicked while inactive, plays a pop
 * sound and asks for its content to be shown. IsActive changes here only through SetHighlight.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeControl;

public class TabButton : MonoBehaviour
{
    public GameObject TargetContent;
    public Color DefaultTextColor;
    public Color ActiveTextColor;
    public bool IsActive;
    
    protected Text text;

    private void Awake()
    {
        text = GetComponentInChildren<Text>();
        SetHighlight(IsActive);
    }

    public void ButtonClicked()
    {
        // Clicking the active tab, or one without content, does nothing; the click does not change
        // this tab's own highlight.
        if(TargetContent != null && !IsActive)
        {
            Message.Send<PlaySoundMessage>(new PlaySoundMessage(SoundEffect.ButtonPop));
            Message.Send<ActivateTabContentMessage>(new ActivateTabContentMessage(TargetContent));
        }
    }

    public void SetHighlight(bool highlight)
    {
        IsActive = highlight;

        if (text != null)
        {
            text.color = highlight ? ActiveTextColor : DefaultTextColor;
        }
    }
}

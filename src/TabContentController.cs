/*
 * Keeps exactly one tab's content visible. Each time this object is enabled, it resets to the
 * first button with its content shown. An ActivateTabContentMessage shows the content that matches
 * the message target and hides all the rest.
 */
using UnityEngine;

public class TabContentController : MonoBehaviour
{
    public TabButton[] Buttons;

    private void Start()
    {
        // OnEnable runs before Start, so the first reset happens before this listener exists.
        CodeControl.Message.AddListener<ActivateTabContentMessage>(OnActivateTabContentHandler);
    }

    private void OnEnable()
    {
        for (int i = 0; i < Buttons.Length; i++)
        {
            TabButton button = Buttons[i];
            UpdateContentState(button, i == 0);
        }
    }

    private void OnDestroy()
    {
        CodeControl.Message.RemoveListener<ActivateTabContentMessage>(OnActivateTabContentHandler);
    }

    protected void OnActivateTabContentHandler(ActivateTabContentMessage msg)
    {
        foreach (TabButton button in Buttons)
        {
            // Contents are compared by reference; if none matches the target, all content is
            // hidden.
            UpdateContentState(button, button.TargetContent == msg.TargetContent);
        }
    }

    protected void UpdateContentState(TabButton button, bool active)
    {
        button.SetHighlight(active);
        button.TargetContent.SetActive(active);
    }
}

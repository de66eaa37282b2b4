/*
 * Message carrying the content object that a tab click should make visible.
 */
using UnityEngine;
using CodeControl;

public class ActivateTabContentMessage : Message
{
    public GameObject TargetContent;

    public ActivateTabContentMessage(GameObject targetContent)
    {
        TargetContent = targetContent;
    }
}

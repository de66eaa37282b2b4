/*
 * Empty message signalling that an animation should start; it carries no data.
 */
using UnityEngine;
using CodeControl;

public class StartAnimationMessage : Message
{
    public StartAnimationMessage() 
    {
    }
}

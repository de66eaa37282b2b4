/*
 * Message asking for a sound effect to be played, carrying which one.
 */
using UnityEngine;
using CodeControl;

public class PlaySoundMessage : Message
{
    public SoundEffect Sound;

    public PlaySoundMessage(SoundEffect sound)
    {
        Sound = sound;
    }
}

using CodeControl;
using UnityEngine;

/// <summary>
/// Plays the sound effects and topic music that the menus request. Kept across scene loads, so effects and
/// music go on when a scene changes.
/// </summary>
public class SoundController : MonoBehaviour
{
    public AudioSource EffectsSource;
    public AudioSource MusicSource;

    [Header("Sound Effects")]
    public AudioClip TitleScreenSound;
    public AudioClip ButtonPopSound;

    [Header("Topic Music")]
    public AudioClip GhostbustersMusic;
    public AudioClip PrincessesMusic;

    private void Awake()
    {
        Message.AddListener<PlaySoundMessage>(OnPlaySoundHandler);
        Message.AddListener<UpdateBackgroundMusicMessage>(OnUpdateBackgroundMusicHandler);
    }

    private void OnDestroy()
    {
        Message.RemoveListener<PlaySoundMessage>(OnPlaySoundHandler);
        Message.RemoveListener<UpdateBackgroundMusicMessage>(OnUpdateBackgroundMusicHandler);
    }

    protected void OnPlaySoundHandler(PlaySoundMessage msg)
    {
        EffectsSource.PlayOneShot(msg.Sound == SoundEffect.TitleScreenSFX ? TitleScreenSound : ButtonPopSound);
    }

    /// <summary>
    /// Topic.NONE stops the music; a topic starts its own.
    /// </summary>
    protected void OnUpdateBackgroundMusicHandler(UpdateBackgroundMusicMessage msg)
    {
        if (msg.SelectedTopic == Topic.NONE)
        {
            MusicSource.Stop();
        }
        else
        {
            MusicSource.clip = msg.SelectedTopic == Topic.GHOSTBUSTERS ? GhostbustersMusic : PrincessesMusic;
            MusicSource.Play();
        }
    }
}

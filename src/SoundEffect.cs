/// <summary>
/// The sound effects the menus request through PlaySoundMessage.
/// </summary>
public enum SoundEffect
{
    TitleScreenSFX,
    ButtonPop
}

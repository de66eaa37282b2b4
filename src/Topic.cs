/// <summary>
/// The game's two topics. NONE means no topic has been chosen in this session yet.
/// </summary>
public enum Topic
{
    NONE,
    GHOSTBUSTERS,
    PRINCESSES
}

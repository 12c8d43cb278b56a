/// <summary>
/// The minigames that MinigameManager starts. none is the first member, so it is the default value.
/// </summary>
public enum MinigameType
{
    none,
    PlayOutdoor,
    Stroke
}

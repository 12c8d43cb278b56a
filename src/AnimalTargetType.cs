/// <summary>
/// Care kinds that tie item templates, drop zones and box targets together.
/// </summary>
public enum AnimalTargetType
{
    Drink,
    Dirt,
    Outdoor,
    StrokeBrush,
    Pose
}

/// <summary>
/// Sets whether SetState replaces the current state or stacks on top of it.
/// </summary>
public enum UIStateStyle
{
    normal,
    additive
}

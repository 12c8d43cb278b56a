/// <summary>
/// The UI states for UISystem.SetState; only box turns item colliders on.
/// </summary>
public enum UIStateID
{
    box,
    stroke,
    clipboard
}

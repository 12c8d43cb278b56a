/// <summary>
/// Camera modes for CamControl.SetMode. Following a target is the only mode.
/// </summary>
public enum CamMode
{
    target
}

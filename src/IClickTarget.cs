/// <summary>
/// What a click on an IClickable reaches.
/// </summary>
public interface IClickTarget
{
}

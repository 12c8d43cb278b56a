/// <summary>
/// Something under the finger that a click or drag reaches.
/// </summary>
public interface IClickable
{
}

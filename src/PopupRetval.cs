/// <summary>
/// The answer a popup passes to its callback: yes, no or timeout.
/// </summary>
public enum PopupRetval
{
    yes,
    no,
    timeout
}

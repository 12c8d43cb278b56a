/// <summary>
/// The kind of popup passed to UISystem.ShowPopup, which only logs it.
/// </summary>
public enum PopupType
{
    simpleText,
    simpleRequest,
    rating
}

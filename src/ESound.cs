/// <summary>
/// Sound names. Scene creates one clip per member by index, so their order and count matter.
/// </summary>
public enum ESound
{
    btnPress,
    popupOpen,
    putItemOnShelf,
    cantDropItemOnShelf,
    putPoopInWc,
    heartEffect
}

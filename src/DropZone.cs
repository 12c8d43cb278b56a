using UnityEngine;

/// <summary>
/// Where a dragged item can be dropped; Item.OnItemDropped decides by dropZoneType what becomes of
/// it.
/// </summary>
public class DropZone : MonoBehaviour
{
    public DropZoneType dropZoneType;
    public AnimalTargetType[] allowedTypes = new AnimalTargetType[0];
}

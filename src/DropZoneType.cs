/// <summary>
/// Kinds of drop zone; Item.OnItemDropped chooses what happens to a dropped item by this type.
/// </summary>
public enum DropZoneType
{
    Unknown,
    Inventory,
    Shelf,
    World,
    Animal,
    Custom
}

/// <summary>
/// Where an item is: on the shelf, in the world, in the inventory or being dragged.
/// </summary>
public enum ItemState
{
    ShelfItem,
    WorldItem,
    InventoryItem,
    Dragging
}

using UnityEngine;

/// <summary>
/// Sits beside an Animal drop zone: a brush starts the stroke minigame where the box allows it, any
/// other item is used on the selected box's animal.
/// </summary>
public class AnimalDropHandler : MonoBehaviour
{
    public void OnItemDropped(Item _item)
    {
        AnimalBox box = AnimalBox.selected;
        StrokeStartTracker tracker = box.GetComponent<StrokeStartTracker>();

        if (_item.template.targetType == AnimalTargetType.StrokeBrush && tracker.enableBrush)
        {
            MinigameManager.StartGame(MinigameType.Stroke, box.animal, _item, null);
        }
        else
        {
            box.animal.UseItem(_item);
        }
    }
}

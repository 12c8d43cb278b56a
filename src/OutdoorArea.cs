using UnityEngine;

/// <summary>
/// A Custom drop zone: an item dropped here starts the ball game for the closest animal.
/// </summary>
public class OutdoorArea : MonoBehaviour
{
    public Animal FindClosestAnimal(Vector3 _pos)
    {
        Animal closest = null;
        float closestDist = float.MaxValue;

        foreach (AnimalBox box in Game.animalFactory.boxes)
        {
            float dist = box.animal != null ? Vector3.Distance(box.animal.transform.position, _pos) : float.MaxValue;
            if (dist < closestDist)
            {
                closest = box.animal;
                closestDist = dist;
            }
        }
        return closest;
    }

    public void OnItemDropped(Item _item)
    {
        Animal animal = FindClosestAnimal(_item.GetWorldSpacePos());
        MinigameManager.StartGame(MinigameType.PlayOutdoor, animal, _item, this);
    }
}

/*
 * An animal that can be clicked and cared for. It holds its props, finds its follower and its box,
 * which is its parent object, and applies an item's properties when the item is used on it. Each
 * use raises the factory's cared-for count for the animal's type. A tap starts the hand-stroke
 * minigame, but only while the animal's box is selected and its tracker allows stroking.
 */
using UnityEngine;

public class Animal : ClickTarget
{
    public AnimalProps props = new AnimalProps();

    public TargetFollower GetFollower()
    {
        return GetComponent<TargetFollower>();
    }

    public AnimalBox GetBox()
    {
        // Requires the animal to be a direct child of its box's object.
        return transform.parent.gameObject.GetComponent<AnimalBox>();
    }

    //////////////////////////////////////////////
    // care
    //////////////////////////////////////////////
    public void UseItem(Item _item)
    {
        props.properties.Apply(_item.template.properties);

        AnimalType type = props.properties.animalType;
        int cared;
        // For a type not yet counted, TryGetValue leaves cared at 0, so the first use stores 1.
        Game.animalFactory.animalsCaredFor.TryGetValue(type, out cared);
        Game.animalFactory.animalsCaredFor[type] = cared + 1;

        Debug.Log(name + " used " + _item.name + ": " + props.properties);
    }

    //////////////////////////////////////////////
    // misc
    //////////////////////////////////////////////
    public void SetColliderEnabled(bool _enabled)
    {
        GetComponent<Collider>().enabled = _enabled;
    }

    public void SetToTarget(AnimalTarget _target)
    {
        transform.position = _target.transform.position;
        GetFollower().target = _target;
    }

    /// <summary>
    /// A tap on the animal of the selected box starts stroking by hand where the box allows it.
    /// </summary>
    public override bool OnClick(IClickable _clickable)
    {
        // A disabled Animal ignores the tap, because ClickTarget.OnClick returns enabled.
        if (base.OnClick(_clickable) == false)
        {
            return false;
        }

        AnimalBox box = GetBox();
        if (AnimalBox.selected == box && box.GetComponent<StrokeStartTracker>().enableStroke)
        {
            MinigameManager.StartGame(MinigameType.Stroke, this, null, null);
        }
        return true;
    }
}

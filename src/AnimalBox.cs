/*
 * A box that holds one animal. A click on an enabled box makes it the static selected box, points
 * the camera at camTargetEnter and switches the UI to the box state. GetTargetByType finds a child
 * AnimalTarget by type and returns null if none matches.
 */
using UnityEngine;

public class AnimalBox : ClickTarget
{
    public static AnimalBox selected;

    public AnimalType type;
    public Animal animal;
    public InspectionBoard board;

    public Transform camTargetEnter;
    public Transform camTargetStroke;

    public AnimalTarget GetTargetByType(AnimalTargetType _type)
    {
        foreach (AnimalTarget target in GetComponentsInChildren<AnimalTarget>())
        {
            if (target.type == _type)
            {
                return target;
            }
        }
        return null;
    }

    public override bool OnClick(IClickable _clickable)
    {
        if (base.OnClick(_clickable) == false)
        {
            return false;
        }

        selected = this;
        CamControl.SetMode(CamMode.target, camTargetEnter);
        UISystem.SetState(UIStateID.box);
        return true;
    }
}

/*
 * A clickable board that registers itself with the AnimalBox on its parent in Awake and, when
 * clicked while a box is selected, layers the clipboard UI over the current UI state.
 */
using UnityEngine;

public class InspectionBoard : ClickTarget
{
    AnimalBox box;

    public void Awake()
    {
        if (transform.parent != null)
        {
            box = transform.parent.gameObject.GetComponent<AnimalBox>();
            box.board = this;
        }
    }
    
    public override bool OnClick(IClickable _clickable)
    {
        bool clicked = base.OnClick(_clickable);
        if (clicked && AnimalBox.selected != null)
        {
            UISystem.SetState(UIStateID.clipboard, UIStateStyle.additive);
            return true;
        }

        return false;
    }
}

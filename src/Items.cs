/*
 * Keeps a static registry of every Item under itemsObject, built once in Awake, and offers static
 * queries and bulk state changes over it. LateUpdate places each item after the frame's other
 * updates, and SetShelfsEnabled lets a minigame switch shelf colliders off and back on.
 */
using UnityEngine;

public class Items : ClickTarget
{
    public GameObject itemsObject;

    /// <summary>
    /// Static so the static helpers work without a reference; it starts empty, so loops run before
    /// Awake do nothing.
    /// </summary>
    static Item[]  items = new Item[0];
    static Items instance;

    float          lastOverviewFactor;

    public string locaID;

    public void Awake()
    {
        // FindItem and SetShelfsEnabled use this; the last Items to run Awake replaces it.
        instance = this;
        
        // GetComponentsInChildren skips inactive objects, so items inactive at this point are
        // never registered.
        items = itemsObject.GetComponentsInChildren<Item>();

        for (int i = 0; i < items.Length; i++)
        {
            items[i].Init();
        }
    }

    public void Start()
    {
        Names.Add(transform, 3, locaID);
    }

    public void LateUpdate()
    {
        for (int i = 0; i < items.Length; i++)
        {
            items[i].LateUIUpdate();
        }
    }

    //////////////////////////////////////////////
    // visibility / enabled
    //////////////////////////////////////////////
    public static void Cleanup()
    {
        for (int i = 0; i < items.Length; i++)
        {
            // Returns every item to the shelf state, which also reactivates it through
            // SetItemState.
            items[i].SetItemState(ItemState.ShelfItem);
        }
    }

    public static void EnableItems(bool _all)
    {
        for (int i = 0; i < items.Length; i++)
        {
            // Passes the inverse as the tutorial flag: EnableItems(true) shows every 3D item,
            // while EnableItems(false) shows only tutorial items.
            items[i].SetTutorial(!_all);
        }
    }

    public void ApplyItemPos(Item _item)
    {
    }

    //////////////////////////////////////////////
    // misc accessors
    //////////////////////////////////////////////
    public static int GetVisibleItemCount()
    {
        int count = 0;
        for (int i = 0; i < items.Length; i++)
        {
            // Counts only items placed in the world; shelf items are not included.
            if (items[i].GetItemState() == ItemState.WorldItem)
            {
                count++;
            }
        }
        return count;
    }

    public static Item FindItem(AnimalTargetType _type, AnimalType _animal)
    {
        if (instance == null || items == null)
        {
            Debug.LogError("Inventory - FindItem: instance or items == null");
            return null;
        }

        // Returns the first item, in hierarchy order, whose target type matches and that suits the
        // animal, or null if none does.
        for (int i = 0; i < items.Length; i++)
        {
            if (items[i].template.targetType == _type)
            {
                bool suitable = items[i].IsForAnimalType(_animal);
                if (suitable)
                {
                    return items[i];
                }
            }
        }
        return null;
    }

    public static Item GetItemByID(int _id)
    {
        // Negative ids return null without the warning logged for unknown ids.
        if (_id < 0)
        {
            return null;
        }
        
        for (int i = 0; i < items.Length; i++)
        {
            if (items[i].template.id == _id)
            {
                return items[i];
            }
        }
        
        Debug.LogWarning("Inventory - GetItemByID: id " + _id + " not found!");
        return null;
    }

    //////////////////////////////////////////////
    // clicks
    //////////////////////////////////////////////
    public override bool OnClick(IClickable _clickable)
    {
        if (base.OnClick(_clickable))
        {
            UISystem.SetState(UIStateID.box);
        }
        // Always reports the click as handled, even when the base class rejected it.
        return true;
    }
    
    public override void OnEnter()
    {
        base.OnEnter();
    }
    
    public override void OnLeave(IClickTarget _new)
    {
        base.OnLeave(_new);
    }
    
    public static void SetShelfsEnabled(bool _enabled)
    {
        // Skips inactive objects, so only BoxColliders that are active right now are toggled.
        Collider[] shelf = instance.transform.GetComponentsInChildren<BoxCollider>();
        for (int i = 0; i < shelf.Length; i++)
        {
            shelf[i].enabled = _enabled;
        }
    }

    public static void EnableItemColliders(bool _enabled)
    {
        for (int i = 0; i < items.Length; i++)
        {
            items[i].EnableCollider(_enabled);
        }
    }
}

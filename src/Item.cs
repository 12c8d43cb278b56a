/*
 * A pickable object that moves between world, shelf, inventory and dragging states, and
 * Items.LateUpdate snaps it into place each frame. Only the world and shelf states count as 3D;
 * entering any other state deactivates the GameObject. A drag runs as OnGetFocus, then
 * OnDragBegin, which remembers the previous state and switches to Dragging, then OnItemDropped on
 * the target zone, which picks the next state and notifies OnItemDrop listeners. OnDragEnd or
 * CancelDrag puts the remembered state back if the item is still dragging.
 */
using System;
using UnityEngine;

[Serializable]
public class Item : ClickTarget
{
    public ItemTemplate template;

    [HideInInspector]
    public Vector2 screenPos;

    /// <summary>
    /// Both start as WorldItem; lastItemState is the state to return to when a drag is cancelled.
    /// </summary>
    ItemState itemState = ItemState.WorldItem;
    ItemState lastItemState = ItemState.WorldItem;

    /// <summary>
    /// Fixed positions the model is placed at in the shelf and world states; Init sets both to the
    /// model's starting position, and only drops on World or Custom zones change worldSpacePos.
    /// </summary>
    Vector3 shelfSpacePos;
    Vector3 worldSpacePos;

    GameObject model;
    Transform modelTrans;
    bool dragStarted;
    int zIndex;
    Vector2 fingerPos;

    MeshRenderer mesh;
    Collider colliderComp;

    public bool SuccessfullDrop;

    /// <summary>
    /// Starts as an empty delegate, so OnItemDropped can invoke it without a null check.
    /// </summary>
    public Action<DropZone, Item, bool> OnItemDrop = delegate {};
    
    /// <summary>
    /// Items.Awake calls this before anything else uses the item; it caches the first renderer
    /// found underneath, inactive ones included, as the model that UpdatePosition moves.
    /// </summary>
    public void Init()
    {
        colliderComp = GetComponentInChildren<Collider>(true);
        mesh = GetComponentInChildren<MeshRenderer>(true);
        model = mesh.gameObject;
        modelTrans = model.transform;

        worldSpacePos = modelTrans.position;
        shelfSpacePos = modelTrans.position;

        screenPos = Vector2.zero;
        // The pick collider starts off; Items.EnableItemColliders turns all of them on or off
        // together.
        EnableCollider(false);
    }

    //////////////////////////////////////////////
    // updating
    //////////////////////////////////////////////
    public void LateUIUpdate()
    {
        UpdatePosition();
    }

    void UpdatePosition()
    {
        if (Is3DItem())
        {
            // Only World and Shelf reach here, so one of the two branches below always sets
            // newPos.
            Vector3 newPos = Vector3.zero;

            if (itemState == ItemState.WorldItem)
            {
                newPos = worldSpacePos;
            }
            else if (itemState == ItemState.ShelfItem)
            {
                newPos = shelfSpacePos;
            }

            // Re-activates the model and its children if something deactivated them, so a placed
            // item is shown.
            if (model.activeInHierarchy == false)
            {
                BrimetraUtils.SetActiveRecursively(model, true);
            }

            // Comparing first skips the transform write when the item has not moved.
            if (modelTrans.position != newPos)
            {
                modelTrans.position = newPos;
            }

            // A placed 3D item has no screen position, so screenPos is cleared every frame.
            screenPos = Vector2.zero;
        }
    }

    /// <summary>
    /// The argument is ignored; the position is read again from BrimetraUtils. With w and h zero,
    /// screenPos equals the finger position.
    /// </summary>
    void SetScreenPosFromFingerPos(Vector2 _fingerPos)
    {
        fingerPos = BrimetraUtils.GetFingerPos();
        Rect r = new Rect(fingerPos.x, fingerPos.y, 0, 0); 
        int w = 0;
        int h = 0;
        screenPos.x = r.x - w/2;
        screenPos.y = r.y - h/2;
    }

    //////////////////////////////////////////////
    // state
    //////////////////////////////////////////////
    bool Is3DItem()
    {
        return itemState == ItemState.ShelfItem || itemState == ItemState.WorldItem;
    }

    public ItemState GetItemState()
    {
        return itemState;
    }

    public void SetItemState(ItemState _state)
    {
        // Setting the current state again does nothing, so the GameObject is not toggled again.
        if (_state == itemState)
        {
            return;
        }

        itemState = _state;

        bool is3D = Is3DItem();

        // Activation follows Is3DItem: Shelf and World show the item, while any other state, such
        // as InventoryItem or Dragging, hides the whole GameObject.
        gameObject.SetActive(is3D);
    }

    //////////////////////////////////////////////
    // misc accessors
    //////////////////////////////////////////////
    public Vector3 GetWorldSpacePos()
    {
        return worldSpacePos;
    }

    public GameObject GetModel()
    {
        return model;
    }

    //////////////////////////////////////////////
    // input
    //////////////////////////////////////////////
    public void SetTutorial(bool _tutorial)
    {
        // Example: during the tutorial with activeInTutorial false, enable is false and the item
        // is hidden; outside the tutorial it shows whenever its state is 3D.
        bool enable = !_tutorial || (_tutorial && template.activeInTutorial);
        gameObject.SetActive(enable && Is3DItem());
    }

    /// <summary>
    /// Only logs which kind of item was touched; it changes no state.
    /// </summary>
    public void OnFingerDown(int _fingerIndex, Vector2 _fingerPos)
    {
        Vector2 finger = BrimetraUtils.GetFingerPos();
        Vector3 fp = new Vector3(finger.x, finger.y, 0f);

        bool isInventory = itemState == ItemState.InventoryItem;
        if (isInventory)
        {
            print("clicked item texture: " + gameObject);
            return;
        }

        bool isFree = (UnityEngine.Object)SceneInput.draggedClickable == model && itemState != ItemState.InventoryItem;
        if (isFree)
        {
            print("clicked item mesh: " + gameObject);
        }
    }

    public void OnGetFocus()
    {
        // dragStarted gates OnDragBegin and CancelDrag, so a drag only switches to Dragging after
        // this item got focus.
        dragStarted = true;

        // Taking a drink item off the shelf adds to the fetched-water achievement each time focus
        // is gained.
        if (template.targetType == AnimalTargetType.Drink && itemState == ItemState.ShelfItem)
        {
            Debug.Log("numFetchedWater++");
            SaveData.currentData.achievementData.numFetchedWater++;
            Achievements.OnEvent(AchievementType.fetchedWater);
        }
    }

    public void OnFingerUp(int _fingerIndex, Vector2 _fingerPos, float _timeHeldDown)
    {
        if (_fingerIndex != 0)
        {
            return;
        }
        
        // A release with no drag in progress clears the pending focus through CancelDrag; a
        // release while Dragging is left to OnDragEnd.
        if(itemState != ItemState.Dragging)
        {
            CancelDrag();
            return;
        }
    }
    
    public void OnDragBegin(int _fingerIndex, Vector2 _fingerPos, Vector2 _startPos)
    {
        if(_fingerIndex != 0)
        {
            return;
        }
        
        if (dragStarted)
        {
            print("drag begin: " + gameObject.transform.parent.name);
            // The previous state is saved before switching, so CancelDrag can restore it.
            lastItemState = itemState;
            SetItemState(ItemState.Dragging);

            // Lifting a placed item plays the shelf sound; any other origin, such as the
            // inventory, plays the button sound.
            if (lastItemState == ItemState.WorldItem || lastItemState == ItemState.ShelfItem)
            {
                SoundPlayer.Instance.Play(ESound.putItemOnShelf);
            }
          else
            {
                SoundPlayer.Instance.Play(ESound.btnPress);
            }
        
            Vector2 newFingerPos = BrimetraUtils.GetFingerPos();
            SetScreenPosFromFingerPos(newFingerPos);
        }
    }
    
    public void OnDragMove(int _fingerIndex, Vector2 _fingerPos , Vector2 _delta)
    {
        if(_fingerIndex != 0)
        {
            return;
        }
        
        if(itemState == ItemState.Dragging)
        {
            Vector2 newFingerPos = BrimetraUtils.GetFingerPos();
            SetScreenPosFromFingerPos(newFingerPos);
        }
    }
    
	public void OnDragEnd(int _fingerIndex, Vector2 _fingerPos)
    {
        if(_fingerIndex != 0)
        {
            return;
        }
        
      if (itemState != ItemState.Dragging)
        {
            return;
        }
	
        CancelDrag();
    }

    public void CancelDrag()
    {
        // Acts only after OnGetFocus, and restores lastItemState only if the item is still
        // Dragging, so a state already set by OnItemDropped is kept.
        if(dragStarted == true)
        {
            dragStarted = false;
            
            if(itemState == ItemState.Dragging)
            {
                SetItemState(lastItemState);
            }
          }
    }

    //////////////////////////////////////////////
    // drag & drop
    //////////////////////////////////////////////
    public bool OnItemDropped(DropZone _dropZone)
    {
        // Reset on every drop; only an allowed Shelf drop and a World drop set it to true, so
        // Animal and Custom drops report false.
        SuccessfullDrop = false;
        // A null zone is treated as Unknown, which changes nothing and reports false.
        DropZoneType dropZoneType = _dropZone != null ? _dropZone.dropZoneType : DropZoneType.Unknown;
        print("dropped on dropzone: " + _dropZone + " which has type: " + dropZoneType.ToString());

       switch(dropZoneType)
        {
        case DropZoneType.Unknown:
          break;
        case DropZoneType.Inventory:
            SetItemState(ItemState.InventoryItem);
            SoundPlayer.Instance.Play(ESound.btnPress);
            break;
        case DropZoneType.Shelf:
            // Needs both the tutorial's permission and the item's target type listed among the
            // zone's allowed types.
            if (Game.tutorial.CanDropOnShelf && IsTypeAllowed(_dropZone))
            {
                SetItemState(ItemState.ShelfItem);
                SuccessfullDrop = true;

                //MOST SUCCESFULL DROP ALWAYs EXCEPT WC WHICH PLAYS PLOIP
                if (template.targetType == AnimalTargetType.Dirt)
                {
                    SoundPlayer.Instance.Play(ESound.putPoopInWc, _dropZone.transform.position);
                    
                    SaveData.currentData.achievementData.numPutWasteToBin++;
                    Achievements.OnEvent(AchievementType.wasteToBin);
                }
                else
                {
                    SoundPlayer.Instance.Play(ESound.putItemOnShelf);
                }
                
            }
            else
            {
                // A refused drop only logs and plays the refusal sound; the state is not changed
                // here.
                Debug.Log("going back to last item state: " + lastItemState.ToString());
                SoundPlayer.Instance.Play(ESound.cantDropItemOnShelf);
            }
            break;
        case DropZoneType.World:
            SetItemState(ItemState.WorldItem);
            worldSpacePos = CalculateWorldSpacePos();
            SuccessfullDrop = true;
            break;
        case DropZoneType.Animal:
            // All three must hold: the zone allows the type, a box is selected, and the item suits
            // that box's animal type.
            if (IsTypeAllowed(_dropZone) 
                && AnimalBox.selected != null 
                && IsForAnimalType(AnimalBox.selected.type))
            {
                AnimalDropHandler dropHandler = _dropZone.GetComponent<AnimalDropHandler>();
                // The item goes to the zone's AnimalDropHandler when one exists; this branch never
                // changes the item's state.
                if (dropHandler != null)
                {
                    dropHandler.OnItemDropped(this);
                }
                SoundPlayer.Instance.Play(ESound.putItemOnShelf);
            }
           else
            {
                Debug.Log("going back to last item state: " + lastItemState.ToString());
                SoundPlayer.Instance.Play(ESound.cantDropItemOnShelf);
            }
            break;
        case DropZoneType.Custom:
            // Custom zones place the item in the world at the raycast hit, then require the zone
            // object to handle OnItemDropped; Unity logs an error if nothing receives the message.
            SetItemState(ItemState.WorldItem);
            worldSpacePos = CalculateWorldSpacePos();
            _dropZone.gameObject.SendMessage("OnItemDropped", this, SendMessageOptions.RequireReceiver);
            break;
        }

        // Listeners hear every drop, successful or not, before the result is returned.
        OnItemDrop(_dropZone, this, SuccessfullDrop);
        return SuccessfullDrop;
    }

    Vector3 CalculateWorldSpacePos()
    {
        // Reads the last raycast hit stored by SceneInput rather than casting a new ray.
        RaycastHit hit = SceneInput.hitInfo;
        Debug.Log("dropped free item at " + hit.point);
        return hit.point;
    }
    
  
    /// <summary>
    /// Linear scan of the zone's allowed types; an empty list rejects every item.
    /// </summary>
    bool IsTypeAllowed(DropZone _dropZone)
    {
        for (int i = 0; i < _dropZone.allowedTypes.Length; i++)
        {
            AnimalTargetType allowedType = _dropZone.allowedTypes[i];
            if (template.targetType == allowedType)
            {
                return true;
            }
        }
        
        Debug.Log("type is not allowed on this dropzone!");
        return false;
    }

    public bool IsForAnimalType(AnimalType _type)
    {
        // All on either side matches anything. Example: a template typed X queried with Y falls
        // through to the alternate list, which matches if it contains Y or All.
        if (template.properties.animalType == AnimalType.All || _type == AnimalType.All || _type == template.properties.animalType)
        {
            return true;
        }
        
        return template.IsForAnimal(_type);
    }

    public override bool OnClick(IClickable _clickable)
    {
        if (base.OnClick(_clickable) == false)
        {
            return false;
        }

        return true;
    }
    
    public void EnableCollider(bool _enabled)
    {
        // Toggles the collider's whole GameObject rather than the component, so everything else on
        // that object is switched with it.
        colliderComp.gameObject.SetActive(_enabled);
    }
}

/*
 * Turns the left button or finger into taps and drags, one step per frame. On press it raycasts
 * and keeps the Clickable hit, if any, in the static draggedClickable. While the button is held,
 * moving past dragThreshold starts a drag and later moves are forwarded. On release, a drag ends
 * with a drop on whatever now lies under the finger; otherwise the pressed Clickable's target gets
 * OnClick. When the Clickable's target is an Item, that Item gets its own finger and drag calls
 * alongside the static events, which fire even when nothing was pressed.
 */
using System;
using UnityEngine;

/// <summary>
/// Reads the finger each frame: a tap clicks the Clickable under it, a drag moves it and, for an
/// item, drops it on the DropZone under the finger.
/// </summary>
public class SceneInput : MonoBehaviour
{
    public static IClickable draggedClickable;
    public static RaycastHit hitInfo;

    /// <summary>
    /// These start as empty delegates, so they can be raised with no null check; listeners attach
    /// with +=.
    /// </summary>
    public static Action<Vector2, Vector2, IClickable> onDragBegin = delegate {};
    public static Action<Vector2, Vector2, IClickable> onDrag = delegate {};
    public static Action<Vector2, GameObject, IClickable> onDragEnd = delegate {};

    /// <summary>
    /// Screen pixels the finger must move from where it pressed before a tap turns into a drag.
    /// </summary>
    const float dragThreshold = 5f;

    Vector2 startPos;
    Vector2 lastPos;
    bool dragging;
    float downTime;

    public void Update()
    {
        Vector2 finger = BrimetraUtils.GetFingerPos();

        if (Input.GetMouseButtonDown(0))
        {
            GameObject go = Raycast((int)finger.x, (int)finger.y);
            draggedClickable = go != null ? go.GetComponent<Clickable>() : null;
            startPos = finger;
            lastPos = finger;
            dragging = false;
            downTime = Time.time;

            Item item = GetDraggedItem();
            if (item != null)
            {
                item.OnGetFocus();
                item.OnFingerDown(0, finger);
            }
        }
        else if (Input.GetMouseButton(0))
        {
            Item item = GetDraggedItem();
            // For example, a press at (100,100) and a finger now at (104,103) give a distance of
            // exactly 5, which is not more than 5, so it is still a tap.
            if (!dragging && (finger - startPos).magnitude > dragThreshold)
            {
                dragging = true;
                if (item != null)
                {
                    item.OnDragBegin(0, finger, startPos);
                }
                onDragBegin(finger, finger - startPos, draggedClickable);
            }
            else if (dragging && finger != lastPos)
            {
                if (item != null)
                {
                    item.OnDragMove(0, finger, finger - lastPos);
                }
                onDrag(finger, finger - lastPos, draggedClickable);
            }
            // This updates on every held frame, so onDrag and OnDragMove get the movement since
            // the last frame, not since the press.
            lastPos = finger;
        }
        else if (Input.GetMouseButtonUp(0))
        {
            // A second raycast on release makes the drop target what lies under the finger now,
            // not the object first pressed.
            GameObject go = Raycast((int)finger.x, (int)finger.y);
            Item item = GetDraggedItem();
            if (dragging)
            {
                if (item != null)
                {
                    item.OnItemDropped(go != null ? go.GetComponent<DropZone>() : null);
                    item.OnDragEnd(0, finger);
                }
                onDragEnd(finger, go, draggedClickable);
            }
            else if (draggedClickable != null)
            {
                ((Clickable)draggedClickable).target.OnClick(draggedClickable);
            }

            if (item != null)
            {
                item.OnFingerUp(0, finger, Time.time - downTime);
            }
            // This clears on every release, so the next press starts with no target.
            draggedClickable = null;
            dragging = false;
        }
    }

    /// <summary>
    /// Returns the Item behind the pressed Clickable, or null when nothing or a non-Item was
    /// pressed.
    /// </summary>
    Item GetDraggedItem()
    {
        Clickable clickable = draggedClickable as Clickable;
        return clickable != null ? clickable.target as Item : null;
    }

    public static GameObject Raycast(int _x, int _y)
    {
        Ray ray = Camera.main.ScreenPointToRay(new Vector3(_x, _y, 0));
        // This also leaves the hit in the static hitInfo for other code to read.
        if (Physics.Raycast(ray, out hitInfo))
        {
            return hitInfo.collider.gameObject;
        }
        return null;
    }
}

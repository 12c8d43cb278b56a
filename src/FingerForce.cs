/*
 * Lets a drag push the ball. The component subscribes to SceneInput's drag events while enabled
 * and takes focus only when a drag begins on a Clickable that targets it. While it has focus, each
 * drag delta becomes a force on its Rigidbody. The end of the drag or ReleaseFocus clears the
 * focus.
 */
using UnityEngine;

/// <summary>
/// Sits on the ball: while a drag that began on it goes on, the finger pushes its Rigidbody.
/// </summary>
public class FingerForce : ClickTarget
{
    const float force = 1f;

    bool hasFocus;

    public void OnEnable()
    {
        SceneInput.onDragBegin += OnDragBegin;
        SceneInput.onDrag += OnDrag;
        SceneInput.onDragEnd += OnDragEnd;
    }

    public void OnDisable()
    {
        SceneInput.onDragBegin -= OnDragBegin;
        SceneInput.onDrag -= OnDrag;
        SceneInput.onDragEnd -= OnDragEnd;
    }

    void OnDragBegin(Vector2 _fingerPos, Vector2 _delta, IClickable _obj)
    {
        Clickable clickable = _obj as Clickable;
        // A drag that begins anywhere else also clears focus, so only a drag started on the ball
        // moves it.
        hasFocus = clickable != null && clickable.target == this;
    }

    void OnDrag(Vector2 _fingerPos, Vector2 _delta, IClickable _obj)
    {
        if (hasFocus)
        {
            // With a force factor of 1, the delta is applied as it is: a delta of (10, -5) adds
            // (10, -5, 0).
            GetComponent<Rigidbody>().AddForce(new Vector3(_delta.x, _delta.y, 0f) * force);
        }
    }

    void OnDragEnd(Vector2 _fingerPos, GameObject _target, IClickable _obj)
    {
        ReleaseFocus();
    }

    public void ReleaseFocus()
    {
        hasFocus = false;
    }
}

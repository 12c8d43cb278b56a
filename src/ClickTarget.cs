/*
 * Base class for click targets. OnClick succeeds only while the component is enabled, and
 * subclasses call it first and stop on false.
 */
using UnityEngine;

public class ClickTarget : MonoBehaviour, IClickTarget
{
    public virtual bool OnClick(IClickable _clickable)
    {
        return enabled;
    }

    public virtual void OnEnter()
    {
    }

    public virtual void OnLeave(IClickTarget _new)
    {
    }
}

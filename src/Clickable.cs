using UnityEngine;

/// <summary>
/// Sits on a collider's object; a click or drag there reaches target.
/// </summary>
public class Clickable : MonoBehaviour, IClickable
{
    public ClickTarget target;
}

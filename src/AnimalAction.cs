using UnityEngine;

/// <summary>
/// The stroke HUD: an icon under the finger and a progress bar. Nothing is drawn here, so what it
/// shows is kept in its fields.
/// </summary>
public static class AnimalAction
{
    public static bool strokeActive;
    public static Sprite icon;
    public static bool iconVisible;
    public static Vector2 iconPos;
    public static float progress;

    public static void StartStroke(Item _item, Sprite _brushIcon)
    {
        strokeActive = true;
        icon = _item != null ? _item.template.image : _brushIcon;
        progress = 0f;
        Debug.Log("HUD: stroke with " + icon);
    }

    public static void OnDrag(Vector2 _fingerPos)
    {
        iconVisible = true;
        iconPos = _fingerPos;
    }

    public static void SetProgress(float _progress)
    {
        progress = Mathf.Clamp01(_progress);
    }

    public static void OnDragEnd()
    {
        iconVisible = false;
    }

    public static void EndStroke()
    {
        strokeActive = false;
        iconVisible = false;
        Debug.Log("HUD: stroke ended");
    }
}

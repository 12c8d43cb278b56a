/*
 * Small helpers: the finger position is the mouse position, and activation can be set on an object
 * together with all its descendants.
 */
using UnityEngine;

public static class BrimetraUtils
{
    public static Vector2 GetFingerPos()
    {
        return Input.mousePosition;
    }

    public static void SetActiveRecursively(GameObject _go, bool _active)
    {
        // Passing true includes inactive descendants, so deactivated children are switched as
        // well.
        foreach (Transform child in _go.GetComponentsInChildren<Transform>(true))
        {
            child.gameObject.SetActive(_active);
        }
    }
}

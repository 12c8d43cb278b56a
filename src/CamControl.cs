using UnityEngine;

/// <summary>
/// Where the camera looks. The old target hears OnTargetLost and the new one OnIsTarget, each up its
/// hierarchy.
/// </summary>
public static class CamControl
{
    public static CamMode mode;
    public static Transform target;

    public static void SetMode(CamMode _mode, Transform _target)
    {
        if (target != null)
        {
            target.SendMessageUpwards("OnTargetLost", SendMessageOptions.DontRequireReceiver);
        }

        mode = _mode;
        target = _target;
        Debug.Log("camera: " + _mode + " " + _target);

        if (target != null)
        {
            target.SendMessageUpwards("OnIsTarget", SendMessageOptions.DontRequireReceiver);
        }
    }
}

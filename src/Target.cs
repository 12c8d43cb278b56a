using UnityEngine;

/// <summary>
/// A place a TargetFollower walks to at moveSpeed and stays at for stayTime seconds.
/// </summary>
public class Target : MonoBehaviour
{
    public float moveSpeed = 100f;
    public float stayTime = 1f;
}

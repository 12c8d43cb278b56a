using UnityEngine;

/// <summary>
/// The tutorial's steps set these; outside the tutorial it is inactive and the shelf takes drops.
/// </summary>
public class Tutorial : MonoBehaviour
{
    public bool IsActive { get; set; } = false;
    public bool CanDropOnShelf { get; set; } = true;
}

/*
 * Moves its object toward target each frame at that target's moveSpeed and counts how long it
 * stays within one unit of it. NeedsNewTarget tells the caller when that stay has reached
 * stayTime, so a new target can be assigned.
 */
using UnityEngine;

public class TargetFollower : MonoBehaviour
{
    public Target target;

    Target lastTarget;
    float timeAtTarget;

    public void Update()
    {
        if (target == null)
        {
            return;
        }

        // A new target restarts the stay timer.
        if (target != lastTarget)
        {
            lastTarget = target;
            timeAtTarget = 0f;
        }

        transform.position = Vector3.MoveTowards(transform.position, target.transform.position, target.moveSpeed * Time.deltaTime);
        // Leaving the one-unit range resets the timer, so stayTime must be spent there without a
        // break.
        timeAtTarget = IsAtTarget() ? timeAtTarget + Time.deltaTime : 0f;
    }

    public bool IsAtTarget()
    {
        return target != null && Vector3.Distance(transform.position, target.transform.position) <= 1f;
    }

    /// <summary>
    /// True once the follower has stayed at its target for the target's stayTime.
    /// </summary>
    public bool NeedsNewTarget()
    {
        return IsAtTarget() && timeAtTarget >= target.stayTime;
    }
}

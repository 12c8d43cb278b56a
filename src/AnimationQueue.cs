/*
 * Holds queued animation names. ClearQueue empties the queue, and SkipAnimation stops the
 * Animation component, which must be on the same object.
 */
using System.Collections.Generic;
using UnityEngine;

public class AnimationQueue : MonoBehaviour
{
    Queue<string> queue = new Queue<string>();

    public void ClearQueue()
    {
        queue.Clear();
    }

    public void SkipAnimation()
    {
        GetComponent<Animation>().Stop();
    }
}

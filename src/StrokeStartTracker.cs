/*
 * Sits on an AnimalBox and tracks, through OnIsTarget and OnTargetLost, whether the camera is at
 * that box. Each frame, while it is, the box has an animal and no minigame runs, it reads the
 * animal's current follower target.
 */
using UnityEngine;

[RequireComponent(typeof(AnimalBox))]
public class StrokeStartTracker : MonoBehaviour
{
    AnimalBox box;

    bool cameraAtBox = false;

    public bool enableStroke = true;
    public bool enableBrush = true;
    
    public void Awake()
    {
        box = GetComponent<AnimalBox>();
    }

    public void Update()
    {
        if (!cameraAtBox || box.animal == null || MinigameManager.GetActiveGame() != null)
        {
            return;
        }

        TargetFollower follower = box.animal.GetFollower();
        AnimalTarget target = follower.target as AnimalTarget;
    }

    public void OnIsTarget()
    {
        cameraAtBox = true;
    }

    public void OnTargetLost()
    {
        cameraAtBox = false;
    }
}

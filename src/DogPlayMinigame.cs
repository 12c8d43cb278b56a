/*
 * Runs the outdoor ball game, in which a copy of an item's model becomes a physical ball and each
 * frame the animal nearest to it is sent after it. MinigameManager calls Setup right after
 * instantiating the prefab, so item and area are already set when Start copies the model, hides
 * the item and disables box and shelf colliders. When the chasing animal reaches the ball and its
 * follower asks for a new target, the item is used and StopGame destroys this object. OnDestroy
 * then restores the colliders and sends the animal back to its box's outdoor target.
 */
using UnityEngine;

public class DogPlayMinigame : MonoBehaviour
{
    public AnimalTarget ball; // a copy of the item, player plays with 

    Item item; // item the player has got from shelf
    OutdoorArea area;

    Animal closestAnimal;

    TargetFollower follower;

    public void Setup(Item _item, OutdoorArea _area)
    {
        item = _item;
        area = _area;
    }

    public void Start()
    {
        CopyModel(item, ball);
        // InventoryItem is not a 3D state, so SetItemState deactivates the shelf item while the
        // ball stands in for it.
        item.SetItemState(ItemState.InventoryItem);
        Game.animalFactory.SetBoxCollidersEnabled(false);
        Items.SetShelfsEnabled(false);
    }

    public void Update()
    {
        Animal closest = area.FindClosestAnimal(ball.transform.position);
        if (closest == null)
        {
            Debug.LogWarning("no animal found for playing...");
            return;
        }
        follower = closest.GetFollower();

        // Same animal as last frame: it is already chasing, so only check whether it has reached
        // the ball.
        if (closest == closestAnimal)
        {
            bool isFollowActive = follower.IsAtTarget() && follower.target == ball;
            if (isFollowActive)
            {
                // Making the ball kinematic with its collider off stops it moving while the animal
                // is at it.
                SetBallEnabled(false);

                if (follower.NeedsNewTarget())
                {
                    closestAnimal.UseItem(item);
                    closestAnimal.props.hasPlayedToday = true;
                    MinigameManager.StopGame();

                    SaveData.currentData.achievementData.numPlayedBallGame++;
                    Achievements.OnEvent(AchievementType.playedOutside);
                }
            }
        }
       else
        {
            // The nearest animal changed, so the previous chaser is released and only the new
            // nearest animal follows the ball.
            if (closestAnimal != null)
            {
                closestAnimal.GetFollower().target = null;
            }
            
            closestAnimal = closest;
            
            SetBallEnabled(true);
            
            follower = closest.GetFollower();
            follower.target = ball;
            follower.target.moveSpeed = closestAnimal.props.runSpeed;
        }
    }


    public void OnDestroy()
    {
        Game.animalFactory.SetBoxCollidersEnabled(true);
        Items.SetShelfsEnabled(true);

        ball.GetComponent<FingerForce>().ReleaseFocus();
        Destroy(ball);
        ball = null;

        // follower holds the last animal handed the ball; it stays null if no animal was ever
        // found, and then no target is restored.
        if (follower != null)
        {
            AnimalBox box = closestAnimal.GetBox();
            AnimalTarget newTarget = box.GetTargetByType(AnimalTargetType.Outdoor);
            follower.target = newTarget;
        }
    }

    //////////////////////////////////////////////
    // misc
    //////////////////////////////////////////////
    void CopyModel(Item _item, AnimalTarget _target)
    {
        GameObject itemModel = _item.GetModel();
        Mesh itemMesh = itemModel.GetComponent<MeshFilter>().mesh;
        _target.GetComponent<MeshFilter>().mesh = itemMesh;
        
        MeshRenderer srcMesh = itemModel.GetComponent<MeshRenderer>();
        MeshRenderer dstMesh = _target.GetComponent<MeshRenderer>();
        
        dstMesh.material = srcMesh.material;
        _target.transform.position = _item.GetWorldSpacePos();
    }

    void SetBallEnabled(bool _enabled)
    {
        Collider boxCollider = ball.GetComponentInChildren<BoxCollider>();
        if (boxCollider != null)
        {
            boxCollider.enabled = _enabled;
        }
        
        Rigidbody rbody = ball.GetComponent<Rigidbody>();
        rbody.isKinematic = !_enabled;
    }
}

/*
 * Drives the stroking minigame. Setup parks the animal at its box's brush target and switches
 * camera and UI, then SceneInput drag events move a particle effect over the animal and add up how
 * far the finger travels across it. Each frame the average recent finger movement sets the
 * animal's animation speed. Once the distance reaches maxStroke, the item or the hand-stroke stats
 * are applied and StopGame destroys this object, whose OnDestroy resets animation speed, camera,
 * UI and pose.
 */
using UnityEngine;

// each time the player moves his finger, stroke starts
// when he stops moving, it stays for a fixed amount of time and then it stops
// when he moves again, we stroke again.
public class StrokeMinigame : MonoBehaviour
{
    public ParticleSystem strokeEffect;
    public Sprite brushIcon;
    public Properties nonItemStrokeProperties;

    Animal animal;
    Item item;

    bool strokeWithItem = false;
    bool gameActive = false;
    int lastFingerIndex = 0;
    bool fingerMoved = false;
    /// <summary>
    /// Ring buffer of the last 20 movement samples, written at lastFingerIndex; GetFingerSpeed
    /// averages it.
    /// </summary>
    float[] fingerDeltas = new float[20];

    float sensitivity = 20f;
    float minAnimSpeed = 0.3f;

    /// <summary>
    /// Sum of drag movement over the animal, in fractions of the screen size; the game ends when it
    /// reaches maxStroke.
    /// </summary>
    float strokeDistance = 0f;
    float maxStroke = 4f;

    bool heartsSoundPlayed = false;
    
    public void Setup(Animal _animal, Item _item)
    {
        animal = _animal;
        item = _item;
        // Clears the animal's queued animations before redirecting it, which needs animal set by
        // the line above.
        SkipAni();

        AnimalBox box = animal.GetBox();
        AnimalTarget brushTarget = box.GetTargetByType(AnimalTargetType.StrokeBrush);
        animal.GetFollower().target = brushTarget;
        
        strokeEffect.transform.parent = animal.transform;
        strokeEffect.transform.localPosition = Vector3.zero;

        // A null item means stroking by hand, which later applies nonItemStrokeProperties instead
        // of using an item.
        strokeWithItem = _item != null;
        CamControl.SetMode(CamMode.target, box.camTargetStroke);
        UISystem.SetState(UIStateID.stroke);

        AnimalAction.StartStroke(_item, brushIcon);
        
        animal.SetColliderEnabled(true);
    }

    public void Awake()
    {
        strokeEffect.gameObject.SetActive(true);
        // The effect stays active but does not emit until a drag begins.
        strokeEffect.Stop();
    }

    public void Update()
    {
        UpdateFingerSpeedTracking();
    }


    ////////////////////////////////////////////////////////


    public void OnEnable()
    {
        // Subscriptions follow the enabled state, so scene drags reach this game only while it is
        // enabled.
        SceneInput.onDragBegin += OnDragBegin;
        SceneInput.onDrag += OnDragMove;
        SceneInput.onDragEnd += OnDragEnd;
    }
    
    public void OnDisable()
    {
        SceneInput.onDragBegin -= OnDragBegin;
        SceneInput.onDrag -= OnDragMove;
        SceneInput.onDragEnd -= OnDragEnd;
    }

    public void OnDragBegin(Vector2 _fingerPos, Vector2 _delta, IClickable _obj)
    {
        Debug.Log("got stroke focus");

        // gameActive is set on the first drag and OnDragEnd does not clear it; only OnDestroy
        // does.
        gameActive = true;
        strokeEffect.Play();
        AnimalAction.OnDrag(_fingerPos);
    }

    Vector3 lastHitPosition;

    public void OnDragMove(Vector2 _fingerPos, Vector2 _delta, IClickable _obj)
    {
        AnimalAction.OnDrag(_fingerPos);
        
        bool overAnimal = IsFingerOverAnimal(_fingerPos);
        // Off the animal the emission rate drops to zero and nothing is counted.
        if (overAnimal == false)
        {
            ParticleSystem.EmissionModule emission = strokeEffect.emission;
            emission.rateOverTime = new ParticleSystem.MinMaxCurve(0);
            return;
        }

        Debug.Log("OnDragMove " + gameActive);
        if (gameActive)
        {
            strokeEffect.transform.position = lastHitPosition;
            
            ParticleSystem.EmissionModule emission = strokeEffect.emission;

            emission.rateOverTime = new ParticleSystem.MinMaxCurve(7);

            

            // Dividing by screen size makes distance independent of resolution. Example: a
            // 540-pixel horizontal move on a 1080-pixel-wide screen gives 0.5, which with
            // maxStroke 4 raises progress by 0.125.
            _delta.x /= Screen.width;
            _delta.y /= Screen.height;
            float dist = _delta.magnitude;
            AddFingerDelta(dist);

            strokeDistance += dist;
            fingerMoved = true;

            AnimalAction.SetProgress(strokeDistance/maxStroke);
        }

        // The heart sound plays once, the first time the total reaches 0.3.
        if(!heartsSoundPlayed && strokeDistance >= 0.3f)
        {
            heartsSoundPlayed = true;
            SoundPlayer.Instance.Play(ESound.heartEffect);
        }

        // Reaching maxStroke ends the game: the item is used, or the hand-stroke stats are
        // applied, and the whole distance goes to the achievement total.
        if (strokeDistance >= maxStroke)
        {
            if (strokeWithItem)
            {
                animal.UseItem(item);
                animal.props.gotBrushedToday = true;
            }
            else
            {
                animal.props.properties.Apply(nonItemStrokeProperties);
                animal.props.gotStrokedToday = true;
            }

            MinigameManager.StopGame();
            
            SaveData.currentData.achievementData.totalStrokeDistance += strokeDistance;
            Achievements.OnEvent(AchievementType.StrokeMeter, strokeDistance);
        }
    }

    public void OnDragEnd(Vector2 _fingerPos, GameObject _target, IClickable _obj)
    {
        strokeEffect.Stop();
        AnimalAction.OnDragEnd();
    }

    bool IsFingerOverAnimal(Vector2 _fingerPos)
    {
        Clickable clickable = null;

        GameObject go = SceneInput.Raycast((int)_fingerPos.x, (int)_fingerPos.y);
        if (go != null)
        {
            clickable = go.GetComponent<Clickable>();
        }
        
        if (clickable != null)
        {
            Debug.Log("IsFingerOverDog " + clickable.target.gameObject);
            // Records the hit point of any clickable, but OnDragMove only uses it after the hit is
            // confirmed to be this animal.
            lastHitPosition = SceneInput.hitInfo.point;
        }
        else
        {
            Debug.Log("IsFingerOverDog no obj");
        }

        // True only when the hit Clickable points at this game's animal.
        return clickable != null && clickable.target == animal;
    }

    float GetFingerSpeed()
    {
        float deltaSum = 0;
        
        for (int i = 0; i < fingerDeltas.Length; i++)
        {
            deltaSum += fingerDeltas[i];
        }
        
        // Example: one sample of 0.2 and nineteen zeros average to 0.01.
        return deltaSum / fingerDeltas.Length;
    }

    void AddFingerDelta(float _delta)
    {
        fingerDeltas[lastFingerIndex] = _delta;
        lastFingerIndex++;
        if (lastFingerIndex >= fingerDeltas.Length)
        {
            lastFingerIndex = 0;
        }
    }

    public void UpdateFingerSpeedTracking()
    {
        // Frames without movement push a zero, so the average reaches zero 20 frames after the
        // finger stops.
        if (!fingerMoved)
        {
            AddFingerDelta(0);
        }

        fingerMoved = false;
        
        float animSpeed = 1;
        if (gameActive)
        {
            // Example: an average of 0.01 gives 0.01 * 20 + 0.3 = 0.5; a still finger gives 0.3,
            // and an inactive game gives 1.
            animSpeed = GetFingerSpeed() * sensitivity + minAnimSpeed;
        }
        
        if (animal != null)
        {
            Animation ani = animal.gameObject.GetComponent<Animation>();
            foreach (AnimationState state in ani)
            {
                state.speed = animSpeed;
            }
        }
    }

    public void OnDestroy()
    {
        // Cleared before UpdateFingerSpeedTracking below, so that call resets every animation to
        // speed 1.
        gameActive = false;

        if (strokeEffect != null)
        {
            Destroy(strokeEffect.gameObject);
            strokeEffect = null;
        }
        
        SkipAni();
        UpdateFingerSpeedTracking();

        AnimalAction.EndStroke();

        UISystem.SetState(UIStateID.box);
        if (animal != null)
        {
            // Returns the camera to the box's entry view and places the animal at its pose target.
            CamControl.SetMode(CamMode.target, animal.GetBox().camTargetEnter);
            animal.SetToTarget(animal.GetBox().GetTargetByType(AnimalTargetType.Pose));
        }
    }

    void SkipAni()
    {
        if (animal != null)
        {
            AnimationQueue aniQueue = (AnimationQueue)animal.GetComponent(typeof(AnimationQueue));
            aniQueue.ClearQueue();
            aniQueue.SkipAnimation();
        }
    }
}

/*
 * Builds the runnable scene in code. Make creates each object through Add, which leaves every
 * parentless object inactive and records it in roots. Components and fields are attached while the
 * objects are inactive. Build then activates roots in creation order, and the two prefab makers
 * take their roots back out of that list so they are never activated. Positions use one space in
 * which the 1024 by 768 screen maps straight onto world x and y. The public fields hand the items,
 * box, dog, illness table and leaderboard IDs to Program.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The host's part: the scene that a scene file would hold, made from the game's own classes.
/// Objects are made inactive, their fields set, then activated as a scene load does; Game comes
/// last, so its Start runs after the others'. Screen x, y are world x, y; z is depth.
/// </summary>
public class Scene
{
    public Item water;
    public Item brush;
    public Item ball;
    public Item poop;
    public AnimalBox box;
    public Animal dog;
    public Illnesses illnesses;
    /// <summary>
    /// Passed to GameServiceController.ReportScore by the score command.
    /// </summary>
    public LeaderBoardIDs leaderboard = new LeaderBoardIDs { Android = "LEADERBOARD_ID_ANDROID", Ios = "LEADERBOARD_ID_IOS" };

    /// <summary>
    /// Parentless objects in creation order. Build activates exactly these, so anything removed
    /// from the list stays inactive.
    /// </summary>
    List<GameObject> roots = new List<GameObject>();

    public static Scene Build()
    {
        Scene scene = new Scene();
        scene.Make();
        // Activation follows creation order, which is why the game object, added last in Make, is
        // activated last.
        foreach (GameObject root in scene.roots)
        {
            root.SetActive(true);
        }
        return scene;
    }

    void Make()
    {
        // Sits at the screen centre, 512 by 384, with the lowest z of all objects.
        Add("camera", null, 512, 384, -100).AddComponent<Camera>();
        // A 1024 by 768 collider centred at 512, 384 covers the whole screen, from 0 to 1024 and 0
        // to 768. Its z of 50 is the highest, so every other collider lies in front of it.
        Zone(Collide(Add("floor", null, 512, 384, 50), 1024, 768), DropZoneType.World);
        // A strip 60 high along the bottom, from y 0 to 60.
        Zone(Collide(Add("inventory bar", null, 512, 30, 20), 1024, 60), DropZoneType.Inventory);

        // The shelf's 200 by 300 collider spans x 0 to 200 and y 450 to 750.
        GameObject shelf = Add("shelf", null, 100, 600, 20);
        Items items = shelf.AddComponent<Items>();
        // Items are children of this object rather than of the shelf itself.
        items.itemsObject = Add("items", shelf.transform, 100, 600, 20);
        items.locaID = "SHELF";
        Click(Collide(shelf, 200, 300), items);
        // The shelf lists Drink, StrokeBrush and Outdoor. Dirt is listed only by the bin.
        Zone(shelf, DropZoneType.Shelf, AnimalTargetType.Drink, AnimalTargetType.StrokeBrush, AnimalTargetType.Outdoor);
        // Ids 1 to 4 are distinct. Each item's Properties are what Animal.UseItem passes to
        // Properties.Apply.
        water = MakeItem("water", items.itemsObject, 60, 650, 1, AnimalTargetType.Drink, new Properties { health = 2, activity = 1 });
        brush = MakeItem("brush", items.itemsObject, 140, 650, 2, AnimalTargetType.StrokeBrush, new Properties { furcare = 3, attitude = 1 });
        ball = MakeItem("ball", items.itemsObject, 60, 550, 3, AnimalTargetType.Outdoor, new Properties { activity = 3, attitude = 2 });
        // Poop lies at 380, 380, outside the shelf's x range of 0 to 200, so it starts on the
        // floor even though it is parented under the shelf items.
        poop = MakeItem("poop", items.itemsObject, 380, 380, 4, AnimalTargetType.Dirt, new Properties());

        // The bin spans x 850 to 1000 and y 600 to 750.
        Zone(Collide(Add("bin", null, 925, 675, 20), 150, 150), DropZoneType.Shelf, AnimalTargetType.Dirt);

        // The box collider is 400 by 300 at 500, 450, so it spans x 300 to 700 and y 300 to 600.
        GameObject boxObject = Add("box", null, 500, 450, 30);
        box = boxObject.AddComponent<AnimalBox>();
        box.type = AnimalType.Dog;
        // Animal.OnClick reads enableStroke on this tracker, and AnimalDropHandler reads
        // enableBrush.
        boxObject.AddComponent<StrokeStartTracker>();
        Click(Collide(boxObject, 400, 300), box);
        // GetTargetByType returns the first child of a type, so the box keeps one target per type.
        // The Outdoor target sits at the yard's centre.
        AddTarget(boxObject, AnimalTargetType.Outdoor, 875, 200);
        AddTarget(boxObject, AnimalTargetType.StrokeBrush, 500, 420);
        AddTarget(boxObject, AnimalTargetType.Pose, 500, 450);
        // AnimalBox.OnClick aims the camera at camTargetEnter.
        box.camTargetEnter = Add("camTargetEnter", boxObject.transform, 500, 450, -50).transform;
        box.camTargetStroke = Add("camTargetStroke", boxObject.transform, 500, 420, -30).transform;

        // The clipboard's 60 by 80 collider lies inside the box's collider area. Its z of 20,
        // lower than the box's 30, puts it in front.
        GameObject clipboard = Add("clipboard", boxObject.transform, 650, 560, 20);
        Click(Collide(clipboard, 60, 80), clipboard.AddComponent<InspectionBoard>());

        // The dog must be a direct child of the box, because Animal.GetBox reads transform.parent.
        GameObject dogObject = Add("dog", boxObject.transform, 500, 450, 10);
        dog = dogObject.AddComponent<Animal>();
        // runSpeed replaces AnimalProps' default of 100.
        dog.props.properties = new Properties { animalType = AnimalType.Dog, weight = 5, furcare = 2, activity = 4, attitude = 5, health = 9 };
        dog.props.runSpeed = 150f;
        box.animal = dog;
        dogObject.AddComponent<TargetFollower>();
        dogObject.AddComponent<AnimationQueue>();
        // Gives the dog one animation state, named idle.
        dogObject.AddComponent<Animation>().states = new AnimationState[] { new AnimationState { name = "idle" } };
        Click(Collide(dogObject, 120, 80), dog);
        // The dog is itself an Animal drop zone for Drink and StrokeBrush items, and
        // AnimalDropHandler on the same object handles drops.
        Zone(dogObject, DropZoneType.Animal, AnimalTargetType.Drink, AnimalTargetType.StrokeBrush);
        dogObject.AddComponent<AnimalDropHandler>();

        // The yard's 250 by 200 collider spans x 750 to 1000 and y 100 to 300.
        GameObject yard = Add("yard", null, 875, 200, 40);
        yard.AddComponent<OutdoorArea>();
        Zone(Collide(yard, 250, 200), DropZoneType.Custom);

        MinigameManager minigames = Add("minigames", null, 0, 0, 0).AddComponent<MinigameManager>();
        // Maps each minigame type to the inactive prefab built for it.
        minigames.prefabs = new MinigamePrefab[]
        {
            new MinigamePrefab { type = MinigameType.PlayOutdoor, prefab = MakePlayPrefab() },
            new MinigamePrefab { type = MinigameType.Stroke, prefab = MakeStrokePrefab() }
        };

        Add("input", null, 0, 0, 0).AddComponent<SceneInput>();
        SoundPlayer sound = Add("sound", null, 0, 0, 0).AddComponent<SoundPlayer>();
        // Creates one clip per ESound value, each named after its member, matched by index. The
        // length of 6 equals ESound's six members and must grow with the enum.
        sound.clips = new AudioClip[6];
        for (int i = 0; i < sound.clips.Length; i++)
        {
            sound.clips[i] = new AudioClip { name = ((ESound)i).ToString() };
        }

        illnesses = Add("illnesses", null, 0, 0, 0).AddComponent<Illnesses>();
        // correctAnswer counts the choices from 1. For Cold, choice 1 is CHOICE_COLD, giving 1;
        // for Fleas, choice 3 is CHOICE_FLEAS, giving 3.
        illnesses.inspectionCases = new InspectionCase[]
        {
            new InspectionCase { illness = AnimalIllness.Cold, locaIdDescription = "CASE_COLD", locaIdChoice1 = "CHOICE_COLD", locaIdChoice2 = "CHOICE_FLEAS", locaIdChoice3 = "CHOICE_HUNGER", correctAnswer = 1 },
            new InspectionCase { illness = AnimalIllness.Fleas, locaIdDescription = "CASE_FLEAS", locaIdChoice1 = "CHOICE_COLD", locaIdChoice2 = "CHOICE_HUNGER", locaIdChoice3 = "CHOICE_FLEAS", correctAnswer = 3 }
        };

        Add("rewarded videos", null, 0, 0, 0).AddComponent<RewardedVideos>();
        Add("analytics", null, 0, 0, 0).AddComponent<AnalyticsHelper>();
        Add("rate", null, 0, 0, 0).AddComponent<RateWrapper>();
        Add("RateMyApp", null, 0, 0, 0).AddComponent<RateMyApp>();

        // Game.Awake finds Tutorial, DayCycle and AnimalFactory with GetComponent, so all of them
        // must sit on this same object.
        GameObject game = Add("game", null, 0, 0, 0);
        game.AddComponent<Game>();
        game.AddComponent<Tutorial>();
        game.AddComponent<DayCycle>();
        AnimalFactory factory = game.AddComponent<AnimalFactory>();
        // OutdoorArea and SetBoxCollidersEnabled walk this array.
        factory.boxes = new AnimalBox[] { box };
        factory.allowedTypes = new AnimalType[] { AnimalType.Dog, AnimalType.Cat, AnimalType.Bunny, AnimalType.Hamster, AnimalType.GuineaPig };
    }

    //////////////////////////////////////////////
    // prefabs: kept inactive, out of the scene
    //////////////////////////////////////////////
    GameObject MakePlayPrefab()
    {
        // Add recorded the prefab as a root. Removing it means Build never activates it.
        GameObject prefab = Add("PlayOutdoor", null, 0, 0, 0);
        roots.Remove(prefab);
        GameObject ballObject = Add("ball", prefab.transform, 0, 0, 0);
        AnimalTarget target = ballObject.AddComponent<AnimalTarget>();
        target.type = AnimalTargetType.Outdoor;
        // Holds the stay time of the ball target at 1.
        target.stayTime = 1f;
        // The Clickable routes drags that begin on the ball to FingerForce.
        Click(ballObject, ballObject.AddComponent<FingerForce>());
        ballObject.AddComponent<MeshFilter>();
        ballObject.AddComponent<MeshRenderer>();
        // A width of 40 gives the ball a collider depth of 20 under Collide's rule.
        Collide(ballObject, 40, 40);
        ballObject.AddComponent<Rigidbody>().drag = 1f;
        prefab.AddComponent<DogPlayMinigame>().ball = target;
        return prefab;
    }

    GameObject MakeStrokePrefab()
    {
        GameObject prefab = Add("Stroke", null, 0, 0, 0);
        roots.Remove(prefab);
        StrokeMinigame stroke = prefab.AddComponent<StrokeMinigame>();
        stroke.strokeEffect = Add("effect", prefab.transform, 0, 0, 0).AddComponent<ParticleSystem>();
        stroke.brushIcon = new Sprite { name = "brush icon" };
        stroke.nonItemStrokeProperties = new Properties { furcare = 1, attitude = 2 };
        return prefab;
    }

    //////////////////////////////////////////////
    // helpers
    //////////////////////////////////////////////
    GameObject Add(string _name, Transform _parent, float _x, float _y, float _z)
    {
        GameObject go = new GameObject(_name);
        // Only parentless objects are deactivated and recorded. Children stay inactive through
        // their inactive root until Build runs.
        if (_parent == null)
        {
            go.SetActive(false);
            roots.Add(go);
        }
        go.transform.parent = _parent;
        go.transform.position = new Vector3(_x, _y, _z);
        return go;
    }

    // Item colliders and the ball's have depth, so they stand in front of what they lie on.
    GameObject Collide(GameObject _go, float _width, float _height)
    {
        // Colliders 40 wide or narrower get a depth of 20, and wider ones get 0. A 40 by 40 item
        // gets 20, while the 60-wide clipboard gets 0.
        _go.AddComponent<BoxCollider>().size = new Vector3(_width, _height, _width <= 40 ? 20 : 0);
        return _go;
    }

    void Click(GameObject _go, ClickTarget _target)
    {
        _go.AddComponent<Clickable>().target = _target;
    }

    void Zone(GameObject _go, DropZoneType _type, params AnimalTargetType[] _allowed)
    {
        DropZone zone = _go.AddComponent<DropZone>();
        zone.dropZoneType = _type;
        // With no types passed, params gives an empty array, as for the floor, the inventory bar
        // and the yard.
        zone.allowedTypes = _allowed;
    }

    void AddTarget(GameObject _box, AnimalTargetType _type, float _x, float _y)
    {
        // Each target object is named after its type.
        Add(_type.ToString(), _box.transform, _x, _y, 10).AddComponent<AnimalTarget>().type = _type;
    }

    // The item's model and, under it, the collider on its own object: Item.EnableCollider switches
    // that object, and Item moves the model.
    Item MakeItem(string _name, GameObject _items, float _x, float _y, int _id, AnimalTargetType _type, Properties _properties)
    {
        // The item, its model child and the collider grandchild all start at the same point with z
        // 10.
        GameObject go = Add(_name, _items.transform, _x, _y, 10);
        Item item = go.AddComponent<Item>();
        item.template = new ItemTemplate { id = _id, loca = _name, image = new Sprite { name = _name + " image" }, targetType = _type, properties = _properties };
        GameObject model = Add("model", go.transform, _x, _y, 10);
        model.AddComponent<MeshFilter>().mesh = new Mesh { name = _name + " mesh" };
        model.AddComponent<MeshRenderer>().material = new Material { name = _name + " material" };
        // The Clickable sits on the collider object but targets the Item two levels up.
        Click(Collide(Add("collider", model.transform, _x, _y, 10), 40, 40), item);
        return item;
    }
}

/*
 * Runs at most one minigame at a time. StartGame instantiates the prefab configured for a type,
 * passes the animal, item and area to that game's component, and announces the start. StopGame
 * destroys the game, announces MinigameType.none and saves. Both methods are static and read the
 * prefab list of the single instance.
 */
using System;
using UnityEngine;

[Serializable]
public class MinigamePrefab
{
    public MinigameType type;
    public GameObject   prefab;
}

public class MinigameManager : MonoBehaviour
{
    public MinigamePrefab[] prefabs;

    static MinigameManager instance;

    static GameObject      activeGame;

    public static Action<MinigameType> onMinigameStart = delegate
    {
    };

    public static MinigameType activeMinigame { get; protected set; }

    public MinigameManager()
    {
        instance = this;
        activeMinigame = MinigameType.none;
    }

    public static void StartGame(MinigameType _type, Animal _animal, Item _item, OutdoorArea _area)
    {
        // A second start while a game runs is ignored with a warning, and the caller is not told.
        if (activeGame != null)
        {
            Debug.LogWarning("cannot start minigame, there is already a game active");
            return;
        }

        GameObject prefab = FindPrefab(_type);
        if (prefab == null)
        {
            Debug.LogError("no prefab for this minigame found! check the list in the minigame manager");
            return;
        }
        
        // Awake and OnEnable run inside Instantiate, but Start runs later, so the Setup calls
        // below reach the component before its Start.
        activeGame = Instantiate(prefab);
        activeGame.name = "Minigame_" + _type.ToString();
        activeMinigame = _type;
        
        Debug.Log("starting minigame: " + activeGame.name);

        switch(_type)
        {
            case MinigameType.PlayOutdoor:
                DogPlayMinigame play = activeGame.GetComponent<DogPlayMinigame>();
                play.Setup(_item, _area);

                // PlayOutdoor reads _item.name, so it needs a non-null item.
                AnalyticsHelper.TrackPetToys(_animal, _item.name, "MiniGame");
                break;
            
            case MinigameType.Stroke:
                StrokeMinigame stroke = activeGame.GetComponent<StrokeMinigame>();
                stroke.Setup(_animal, _item);
                break;
        }

        onMinigameStart(_type);
    }

    public static void StopGame()
    {
        if (activeGame != null)
        {
            // Destroy is deferred to the end of the frame, so the game's OnDestroy runs after the
            // Save below.
            GameObject.Destroy(activeGame);
            activeGame = null;
            activeMinigame = MinigameType.none;
            onMinigameStart(MinigameType.none);

            SaveData.Save();
        }
    }
    
    static GameObject FindPrefab(MinigameType _type)
    {
        // The first entry with the type wins; the result is null when the list has none.
        for (int i = 0; i < instance.prefabs.Length; i++)
        {
            MinigameType type = instance.prefabs[i].type;
            if (_type == type)
            {
                return instance.prefabs[i].prefab;
            }
        }
        return null;
    }

    public static GameObject GetActiveGame()
    {
        return activeGame;
    }
}

using UnityEngine;

/// <summary>
/// The start class: holds the components on its object that the rest of the game reaches, loads the
/// save and configures the game service.
/// </summary>
public class Game : MonoBehaviour
{
    public static Tutorial tutorial;
    public static DayCycle dayCycle;
    public static AnimalFactory animalFactory;

    public void Awake()
    {
        tutorial = GetComponent<Tutorial>();
        dayCycle = GetComponent<DayCycle>();
        animalFactory = GetComponent<AnimalFactory>();

        SaveData.Load(SaveData.saveSlot);
        GameServiceController.ConfigService();
    }

    public void Start()
    {
        if (PlayerPrefs.GetInt(GameServiceController.PREFS_KEY) == 1)
        {
            GameServiceController.Login();
        }

        Items.Cleanup();
        dayCycle.SetDay(SaveData.currentData.day);
        AnalyticsHelper.TrackSaveGameExistance();
    }
}

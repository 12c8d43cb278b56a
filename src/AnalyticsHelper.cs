/*
 * Collects gameplay, shop, ad and session statistics and sends each one as a Unity Analytics
 * custom event. The component survives scene loads, and the static Track methods called from game
 * code share static counters with the store and IronSource handlers subscribed in Start. A session
 * number is kept in PlayerPrefs under "session". A session ends on quit, or when the app resumes
 * after more than five hours paused. Ending a session sends the session-end event and the
 * animals-played summary. Care-status counts are sent when NPCs complete, at most once per day,
 * and again at day end; the cared-for counts are cleared after each send.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

public class AnalyticsHelper : MonoBehaviour {
    public enum PetCareTimes {
        NPCsCompleted,
        DayEnd
    }

    /// <summary>
    /// Counts days completed since the current session began; TrackSessionEnd reports it as
    /// level_progress.
    /// </summary>
    private static int _daysThisSession = 0;
    private static int _adsShownThisSession = 0;
    private static int _rewardedVideosShown = 0;
    /// <summary>
    /// Guards the NPCsCompleted care report so it is sent only once until TrackDayCompleted clears
    /// it.
    /// </summary>
    private static bool _sentNPCsCompleted = false;
    private static DateTime _pauseTime = DateTime.UtcNow;
    private static List<AnimalType> _playedToday;
    /// <summary>
    /// Stays null until AddSaveGameData first runs; holds a "count" entry plus one
    /// "save_&lt;index&gt;" entry per slot.
    /// </summary>
    private static Dictionary<string, object> _saveGameData;

    private void Awake() {
        DontDestroyOnLoad(transform.gameObject);

        // Created here, so any static Track call that uses this list must come after this Awake.
        _playedToday = new List<AnimalType>();
    }

    private void Start() {
        // These subscriptions are never removed; the object is kept alive by DontDestroyOnLoad.
        Store.IngameStore.OnPurchaseTracking += OnPurchaseHandler;
        IronSourceEvents.onRewardedVideoAdRewardedEvent += OnRewardedVideoHandler;
		IronSourceEvents.onInterstitialAdOpenedEvent += OnInterstitialHandler;
    }

    private void OnApplicationPause(bool paused) {
        // Wenn die App länger als 5 Stunden lang pausiert wurde, beenden wir die Session artifiziell
        if (paused) {
            _pauseTime = DateTime.UtcNow;
        } else {
            // The engine also calls this with false at launch, before any pause: _pauseTime starts
            // at the launch time.
            if (DateTime.UtcNow.Ticks - _pauseTime.Ticks > 5 * TimeSpan.TicksPerHour) {
                TrackSessionEnd();

                // The session end is tracked before the counter goes up, so the event is labelled
                // with the session that just ended; a missing key counts as 1, so the first
                // increment stores 2.
                PlayerPrefs.SetInt("session", PlayerPrefs.GetInt("session", 1) + 1);

                _adsShownThisSession = 0;
                _rewardedVideosShown = 0;
                _daysThisSession = 0;
            }
        }
    }

    private void OnApplicationQuit() {
        TrackSessionEnd();
        PlayerPrefs.SetInt("session", PlayerPrefs.GetInt("session", 1) + 1);
    }

    private static void SendTrackingEvent(string name, Dictionary<string, object> data = null) {
        if (data != null) {
            // CustomEvent returns an AnalyticsResult, and print writes it to the log.
            print(Analytics.CustomEvent(name, data));
        } else {
            print(Analytics.CustomEvent(name));
        }
    }

    /// <summary>
    /// A purchase not made with coins is tracked as shop_bundle_timing; a purchase made with coins
    /// is tracked as shop_deco_timing. Both carry the item name, the session number, the day
    /// ("level") and the seconds since launch.
    /// </summary>
    public static void OnPurchaseHandler(string name, bool bougtWithCoins) {
        int session = PlayerPrefs.GetInt("session", 1);

        var data = new Dictionary<string, object> {
            {"name", name},
            {"session", session}
        };

        // The Add helpers use Dictionary.Add, which throws on duplicate keys, so data must not
        // already hold "level" or "session_length".
        AddDayToTrackingData(ref data);
        AddSessionTimeToTrackingData(ref data);

        if (!bougtWithCoins) {
            SendTrackingEvent("shop_bundle_timing", data);
        } else {
            SendTrackingEvent("shop_deco_timing", data);
        }
    }

    private static void OnRewardedVideoHandler(IronSourcePlacement placement) {
        // Every rewarded video is counted, but the event sent below carries only the current day.
        _rewardedVideosShown++;

		Dictionary<string, object> data = new Dictionary<string, object>();
		AddDayToTrackingData(ref data);

		SendTrackingEvent("video_reward_usage", data);
    }

    private static void OnInterstitialHandler() {
    }

    private static void AddUserTypeToTrackingData(ref Dictionary<string, object> data) {
        string userType = "free";
        if (Store.IngameStore.AnyIAPBought) {
            userType = "paying";
        }

        if (data == null) {
            data = new Dictionary<string, object>();
        }

        data.Add("User", userType);
    }

    private static void AddSessionTimeToTrackingData(ref Dictionary<string, object> data) {
        // Time.time counts seconds from app start, and the artificial session end in
        // OnApplicationPause does not reset it.
        data.Add("session_length", Time.time);
    }

    private static void AddDayToTrackingData(ref Dictionary<string, object> data) {
        data.Add("level", Game.dayCycle.day);
    }

    /// <summary>
    /// Reports, for each allowed Cat, Dog and Foal type, whether a toy was used with it, plus "Any"
    /// as the OR of those values. For example, with Cat and Dog allowed and only a Dog played with,
    /// it sends {Cat: false, Dog: true, Any: true}.
    /// </summary>
    private static void TrackAnimalPlayedWith() {
        List<AnimalType> animalTypes = Game.animalFactory.GetAllowedAnimalTypes();

        Dictionary<string, object> data = new Dictionary<string, object>();

        bool any = false;

        foreach (AnimalType animalType in animalTypes) {
            if (animalType == AnimalType.Cat || animalType == AnimalType.Dog || animalType == AnimalType.Foal) {
                bool played = _playedToday.Contains(animalType);

                data.Add(animalType.ToString(), played);

                any = any || played;
            }
        }

        // When none of the three types is allowed, nothing is sent and _playedToday is kept as it
        // is.
        if (data.Count == 0)
            return;

        data.Add("Any", any);

        SendTrackingEvent("pet_play_data", data);

        // A fresh list starts the next tracking period only after a send.
        _playedToday = new List<AnimalType>();
    }

    public static void TrackSessionEnd() {
        var data = new Dictionary<string, object> {
            {"level_progress", _daysThisSession},
            {"shop_coins", Store.IngameStore.coins},
        };

        AddSessionTimeToTrackingData(ref data);

        // The counter is still 1 only during the first session, which gets its own event name.
        if (PlayerPrefs.GetInt("session", 1) == 1) {
            SendTrackingEvent("session_1_end", data);
        } else {
            SendTrackingEvent("session_end", data);
        }

        TrackAnimalPlayedWith();
    }

    public static void TrackDayCompleted(int day) {
        _daysThisSession += 1;
        // Clearing the flag lets the next day send its NPCsCompleted care report.
        _sentNPCsCompleted = false;

        TrackAnimalsCaredStatus(PetCareTimes.DayEnd);
    }

    public static void TrackTutorialStep(int step) {
        var data = new Dictionary<string, object>() {
            { "Step", "Step_" + step },
        };

        // The step number goes in the data, for example "Step_3" for step 3, while the event name
        // stays fixed.
        SendTrackingEvent("gameplay_tut_step_", data);
    }

    public static void TrackPetToys(Animal animal, string item, string interactionType) {
        var data = new Dictionary<string, object>() {
            { "Pet", animal.props.properties.animalType.ToString() },
            { "Item", item },
        };

        // Each animal type is recorded once, for the Cat/Dog/Foal summary sent at session end.
        if (!_playedToday.Contains(animal.props.properties.animalType))
            _playedToday.Add(animal.props.properties.animalType);

        SendTrackingEvent("gameplay_toy_usage", data);
    }

    public static void TrackPetAdoption(object petType, bool succeeded) {
    }

    public static void TrackShopButtonPress(string button) {
        var data = new Dictionary<string, object>() {
            { "location", button },
        };

        AddSessionTimeToTrackingData(ref data);

        SendTrackingEvent("shop_button", data);
    }

    public static void TrackCrosspromoButtonPress() {
        SendTrackingEvent("xPromo_overview");
    }

    public static void TrackAdoptionDeny(Npc npc) {
        var data = new Dictionary<string, object>() {
            { "NPC", npc.ToString() }
        };

        SendTrackingEvent("gameplay_request_denied", data);
    }

    /// <summary>
    /// Sends four possible events: not-cared counts and cared counts, each split into pet and farm
    /// dictionaries. The names include the enum text, for example "pets_no_care_DayEnd". Farm
    /// dictionaries are sent only when at least one farm type is allowed.
    /// </summary>
    public static void TrackAnimalsCaredStatus(PetCareTimes time) {
        // When called with DayEnd, this guard is skipped, so the report always goes out.
        if (time == PetCareTimes.NPCsCompleted && _sentNPCsCompleted)
            return;

        if (time == PetCareTimes.NPCsCompleted)
            _sentNPCsCompleted = true;

        // TryGetValue sets each variable to 0 when the type is not in the dictionary, so an absent
        // type reports 0.
        int bunnyNotCared = 0, hamsterNotCared = 0, guineapigNotCared = 0, catNotCared = 0, dogNotCared = 0, foalNotCared = 0, birdNotCared = 0, reptileNotCared = 0, turtleNotCared = 0, pigNotCared = 0, squirrelNotCared = 0, sheepNotCared = 0, goatNotCared = 0, reindeerNotCared = 0;

        Game.animalFactory.animalsNotCaredFor.TryGetValue(AnimalType.Bunny, out bunnyNotCared);
        Game.animalFactory.animalsNotCaredFor.TryGetValue(AnimalType.Hamster, out hamsterNotCared);
        Game.animalFactory.animalsNotCaredFor.TryGetValue(AnimalType.GuineaPig, out guineapigNotCared);
        Game.animalFactory.animalsNotCaredFor.TryGetValue(AnimalType.Cat, out catNotCared);
        Game.animalFactory.animalsNotCaredFor.TryGetValue(AnimalType.Dog, out dogNotCared);
        Game.animalFactory.animalsNotCaredFor.TryGetValue(AnimalType.Foal, out foalNotCared);
        Game.animalFactory.animalsNotCaredFor.TryGetValue(AnimalType.Bird, out birdNotCared);
        Game.animalFactory.animalsNotCaredFor.TryGetValue(AnimalType.Reptile, out reptileNotCared);
        Game.animalFactory.animalsNotCaredFor.TryGetValue(AnimalType.Turtle, out turtleNotCared);
        Game.animalFactory.animalsNotCaredFor.TryGetValue(AnimalType.Pig, out pigNotCared);
        Game.animalFactory.animalsNotCaredFor.TryGetValue(AnimalType.Squirrel, out squirrelNotCared);
        Game.animalFactory.animalsNotCaredFor.TryGetValue(AnimalType.Sheep, out sheepNotCared);
        Game.animalFactory.animalsNotCaredFor.TryGetValue(AnimalType.Goat, out goatNotCared);
        Game.animalFactory.animalsNotCaredFor.TryGetValue(AnimalType.Reindeer, out reindeerNotCared);

        // Bunny, guinea pig and hamster are always reported; the other pets are added only when
        // the factory allows their type.
        var data = new Dictionary<string, object>() {
            { "bunny", bunnyNotCared },
            { "guineapig", guineapigNotCared },
            { "hamster", hamsterNotCared }
        };

        if (Game.animalFactory.IsTypeAllowed(AnimalType.Dog)) {
            data.Add("dog", dogNotCared);
        }

        if (Game.animalFactory.IsTypeAllowed(AnimalType.Cat)) {
            data.Add("cat", catNotCared);
        }

        if (Game.animalFactory.IsTypeAllowed(AnimalType.Bird)) {
            data.Add("bird", birdNotCared);
        }

        if (Game.animalFactory.IsTypeAllowed(AnimalType.Reptile)) {
            data.Add("reptile", reptileNotCared);
        }

        if (Game.animalFactory.IsTypeAllowed(AnimalType.Squirrel)) {
            data.Add("squirrel", squirrelNotCared);
        }

        if (Game.animalFactory.IsTypeAllowed(AnimalType.Foal)) {
            data.Add("foal", foalNotCared);
        }

        // Farm animals go into a separate dictionary sent under the same event name.
        var farmData = new Dictionary<string, object>() {};
        if (Game.animalFactory.IsTypeAllowed(AnimalType.Goat)) {
            farmData.Add("goat", goatNotCared);
        }

        if (Game.animalFactory.IsTypeAllowed(AnimalType.Sheep)) {
            farmData.Add("sheep", sheepNotCared);
        }

        if (Game.animalFactory.IsTypeAllowed(AnimalType.Pig)) {
            farmData.Add("pig", pigNotCared);
        }

        if (Game.animalFactory.IsTypeAllowed(AnimalType.Reindeer)) {
            farmData.Add("reindeer", reindeerNotCared);
        }

        SendTrackingEvent("pets_no_care_" + time, data);

        if (farmData.Count > 0) {
            SendTrackingEvent("pets_no_care_" + time, farmData);
        }

        // The same local variables are reused to hold the cared-for counts for the second pair of
        // events.
        Game.animalFactory.animalsCaredFor.TryGetValue(AnimalType.Bunny, out bunnyNotCared);
        Game.animalFactory.animalsCaredFor.TryGetValue(AnimalType.Hamster, out hamsterNotCared);
        Game.animalFactory.animalsCaredFor.TryGetValue(AnimalType.GuineaPig, out guineapigNotCared);
        Game.animalFactory.animalsCaredFor.TryGetValue(AnimalType.Cat, out catNotCared);
        Game.animalFactory.animalsCaredFor.TryGetValue(AnimalType.Dog, out dogNotCared);
        Game.animalFactory.animalsCaredFor.TryGetValue(AnimalType.Foal, out foalNotCared);
        Game.animalFactory.animalsCaredFor.TryGetValue(AnimalType.Bird, out birdNotCared);
        Game.animalFactory.animalsCaredFor.TryGetValue(AnimalType.Reptile, out reptileNotCared);
        Game.animalFactory.animalsCaredFor.TryGetValue(AnimalType.Turtle, out turtleNotCared);
        Game.animalFactory.animalsCaredFor.TryGetValue(AnimalType.Pig, out pigNotCared);
        Game.animalFactory.animalsCaredFor.TryGetValue(AnimalType.Squirrel, out squirrelNotCared);
        Game.animalFactory.animalsCaredFor.TryGetValue(AnimalType.Sheep, out sheepNotCared);
        Game.animalFactory.animalsCaredFor.TryGetValue(AnimalType.Goat, out goatNotCared);
        Game.animalFactory.animalsCaredFor.TryGetValue(AnimalType.Reindeer, out reindeerNotCared);

        data = new Dictionary<string, object>() {
            { "bunny", bunnyNotCared },
            { "guineapig", guineapigNotCared },
            { "hamster", hamsterNotCared }
        };

        if (Game.animalFactory.IsTypeAllowed(AnimalType.Dog)) {
            data.Add("dog", dogNotCared);
        }

        if (Game.animalFactory.IsTypeAllowed(AnimalType.Cat)) {
            data.Add("cat", catNotCared);
        }

        if (Game.animalFactory.IsTypeAllowed(AnimalType.Bird)) {
            data.Add("bird", birdNotCared);
        }

        if (Game.animalFactory.IsTypeAllowed(AnimalType.Reptile)) {
            data.Add("reptile", reptileNotCared);
        }

        if (Game.animalFactory.IsTypeAllowed(AnimalType.Squirrel)) {
            data.Add("squirrel", squirrelNotCared);
        }

        if (Game.animalFactory.IsTypeAllowed(AnimalType.Foal)) {
            data.Add("foal", foalNotCared);
        }

        farmData = new Dictionary<string, object>() {};
        if (Game.animalFactory.IsTypeAllowed(AnimalType.Goat)) {
            farmData.Add("goat", goatNotCared);
        }

        if (Game.animalFactory.IsTypeAllowed(AnimalType.Sheep)) {
            farmData.Add("sheep", sheepNotCared);
        }

        if (Game.animalFactory.IsTypeAllowed(AnimalType.Pig)) {
            farmData.Add("pig", pigNotCared);
        }

        if (Game.animalFactory.IsTypeAllowed(AnimalType.Reindeer)) {
            farmData.Add("reindeer", reindeerNotCared);
        }

        SendTrackingEvent("pets_care_" + time, data);

        if (farmData.Count > 0) {
            SendTrackingEvent("pets_care_" + time, farmData);
        }

        // Only the cared-for counts are reset here, so the next report starts counting from zero;
        // animalsNotCaredFor is left untouched.
        Game.animalFactory.animalsCaredFor.Clear();
    }

    /// <summary>
    /// Records the day of each save slot. A slot seen again overwrites its day without changing
    /// "count". For example, calls for slot 0 at day 5, slot 1 at day 3, then slot 0 at day 6 give
    /// {count: 2, save_0: 6, save_1: 3}.
    /// </summary>
    public static void AddSaveGameData(int index, SaveData data) {
        if (_saveGameData == null) {
            _saveGameData = new Dictionary<string, object>();
            _saveGameData.Add("count", 0);
        }

        string day = "save_" + index;

        if (_saveGameData.ContainsKey(day)) {
            _saveGameData[day] = data.day;
        } else {
            _saveGameData.Add(day, data.day);
            _saveGameData["count"] = (int) _saveGameData["count"] + 1;
        }
    }

    /// <summary>
    /// Nothing is sent until at least one AddSaveGameData call has created the dictionary.
    /// </summary>
    public static void TrackSaveGameExistance() {
        if (_saveGameData == null)
            return;

        SendTrackingEvent("save_game_data", _saveGameData);
    }
}

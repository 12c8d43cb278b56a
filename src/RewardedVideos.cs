/*
 * Offers two rewarded-video buttons, helper and doctor, through static events that the UI
 * subscribes to. When the day cycle reports a day after day 1 that this save slot has not yet
 * used, Update checks once a second until a video can be shown, then shows both buttons. A click
 * opens a request popup. Confirming hides that button, then grants the reward: for 2 coins in the
 * full version or when ads are disabled, free in the editor, and otherwise through IronSource,
 * which calls OnReward. The day is saved per slot in PlayerPrefs, so the buttons are offered once
 * per day.
 */
using UnityEngine;

public class RewardedVideos : MonoBehaviour
{
    public const string placementDoctor = "RewardedVideoDoctor";
    public const string placementHelper = "DefaultRewardedVideo";

    /// <summary>
    /// Carries the chosen placement from the button click to OnReward; it is cleared on decline and
    /// after the reward is given.
    /// </summary>
    static string currentRewardedVideo = string.Empty;

    public static System.Action onHelperVideoShown = delegate () { };
    public static System.Action onDoctorVideoShown = delegate () { };

    public static System.Action<bool> onShowHelperButton = delegate (bool a) { };
    public static System.Action<bool> onShowDoctorButton = delegate (bool a) { };

    /// <summary>
    /// Combined with the save file name in SetDay, so each save slot keeps its own last rewarded
    /// day.
    /// </summary>
    public const string key = "rwVideosDay";
    static bool check = false;
    static int lastDay = 0;
    static string saveKey = string.Empty;
    /// <summary>
    /// Set in Start and read by SetDay in the editor case; SetDay is subscribed only after it is
    /// assigned.
    /// </summary>
    static RewardedVideos instance = null;
    public bool forceButtonInEditor = true;
    static bool isAllowed = false;
    static float checkCounter = 0.0f;

    void Start()
    {
        instance = this;

        // Both buttons start hidden; only the polling in Update shows them again.
        onShowHelperButton(false);
        onShowDoctorButton(false);

        Game.dayCycle.onDayUpdated += SetDay;
    }

    void Update()
    {
        if (check)
        {
            checkCounter += Time.deltaTime;
            if (checkCounter < 1.0f)
            {
                return;
            }

            // Subtracting one second keeps the leftover fraction; for example, 1.03 s becomes 0.03
            // s, so the checks stay about one second apart.
            checkCounter--;
            if (Application.isEditor || Store.IngameStore.fullVersion || IronSourceWrapper.IsVideoAvailable())
            {
                Debug.Log("RewardedVideos: IronSource ready");

                onShowHelperButton(true);
                onShowDoctorButton(true);

                check = false;
            }
            else
            {
                Debug.Log("RewardedVideos: waiting for IronSource");
            }
        }
    }

    public static void SetDay(int _day)
    {
        // Day 0 and day 1 never offer the videos.
        if (_day <= 1)
        {
            return;
        }

        saveKey = key + "_" + SaveData.GetSaveFileName(SaveData.saveSlot);
        // Polling starts when this slot has no stored day, or its stored day is earlier than the
        // new day. In the editor with forceButtonInEditor set, it also starts whenever the box has
        // not been cleaned today.
        if (!PlayerPrefs.HasKey(saveKey) || PlayerPrefs.GetInt(saveKey) < _day ||
            (Application.isEditor && instance.forceButtonInEditor && !SaveData.currentData.cleanedBoxToday))
        {
            Debug.Log("RewardedVideos: day " + _day.ToString());

            lastDay = _day;
            check = true;

            return;
        }
    }

    public static void OnButtonClicked(string placement)
    {
        Debug.Log("RewardedVideo: show popup");

        // Polling stops so Update cannot show the buttons again while the popup is open.
        check = false;

        if (placement == placementHelper)
        {
            currentRewardedVideo = RewardedVideos.placementHelper;

            // Editor or fullVersion.
            if (Store.IngameStore.fullVersion || SpecialIapHandler.adsDisabled)
            {
                // Without ads, the reward costs 2 coins; with fewer than 2, a popup explains that
                // it is not possible and the button is hidden.
                if (SaveData.coins >= 2)
                {
                    // Show request to watch ad.
                    UISystem.ShowPopup(PopupType.simpleRequest, LocalizationController.Instance.GetLocalizedValue("REQUEST_GROOM").Replace("%STARS%", 2.ToString()), OnShowVideoRequest);
                    isAllowed = true;
                }
                else
                {
                    // Show impossible.
                    UISystem.ShowPopup(PopupType.simpleText, LocalizationController.Instance.GetLocalizedValue("REQUEST_GROOM_IMPOSSIBLE").Replace("%STARS%", 2.ToString()));
                    isAllowed = false;

                    onShowHelperButton(false);
                }
            }
            else
            {
                // Show request.
                UISystem.ShowPopup(PopupType.simpleRequest, LocalizationController.Instance.GetLocalizedValue("REQUEST_VIDEO").Replace("%STARS%", 2.ToString()), OnShowVideoRequest);
                isAllowed = true;
            }
        }
        else if (placement == placementDoctor)
        {
            currentRewardedVideo = RewardedVideos.placementDoctor;

            // Editor or fullVersion.
            if (Store.IngameStore.fullVersion || SpecialIapHandler.adsDisabled)
            {
                if (SaveData.coins >= 2)
                {
                    // Show request to watch ad.
                    UISystem.ShowPopup(PopupType.simpleRequest, LocalizationController.Instance.GetLocalizedValue("REQUEST_DOCTOR").Replace("%STARS%", 2.ToString()), OnShowVideoRequest);
                    isAllowed = true;
                }
                else
                {
                    // Show impossible.
                    UISystem.ShowPopup(PopupType.simpleText, LocalizationController.Instance.GetLocalizedValue("REQUEST_DOCTOR_IMPOSSIBLE").Replace("%STARS%", 2.ToString()));
                    isAllowed = false;

                    onShowDoctorButton(false);
                }
            }
            else
            {
                // Show request.
                UISystem.ShowPopup(PopupType.simpleRequest, LocalizationController.Instance.GetLocalizedValue("REQUEST_VIDEO_DOCTOR").Replace("%STARS%", 2.ToString()), OnShowVideoRequest);
                isAllowed = true;
            }
        }

        SoundPlayer.Instance.Play(ESound.popupOpen);
    }

    public static void OnShowVideoRequest(PopupRetval _retval)
    {
        // Declining or a timeout only clears the placement; the day is not saved, so the offer can
        // return on a later day change.
        if (_retval == PopupRetval.no || _retval == PopupRetval.timeout)
        {
            currentRewardedVideo = string.Empty;
        }
        else
        {
            Debug.Log("RewardedVideo: show video");

            if (currentRewardedVideo == placementHelper)
            {
                onShowHelperButton(false);
            }
            else if (currentRewardedVideo == placementDoctor)
            {
                onShowDoctorButton(false);
            }

            // In the full version or with ads disabled, the reward is given at once and 2 coins
            // are taken. The editor gives it free, and otherwise IronSource shows the video and
            // calls OnReward as its callback.
            if (Store.IngameStore.fullVersion || SpecialIapHandler.adsDisabled)
            {
                RewardedVideos.OnReward();
                SaveData.AddCoins(-2);
            }
            else if (Application.isEditor)
            {
                RewardedVideos.OnReward();
            }
            else
            {
                IronSourceWrapper.ShowVideo(OnReward, currentRewardedVideo);
            }

            // The day is saved as soon as the request is accepted, before any video finishes, so
            // SetDay will not offer that day again for this slot.
            PlayerPrefs.SetInt(saveKey, lastDay);
        }
    }

    /// <summary>
    /// Raises the event for the placement stored in currentRewardedVideo and then clears it, so a
    /// second call without a new click raises nothing.
    /// </summary>
    public static void OnReward()
    {
        Debug.Log("RewardedVideo: OnReward");

        if (currentRewardedVideo == placementHelper)
        {
            RewardedVideos.onHelperVideoShown();
        }
        else if (currentRewardedVideo == placementDoctor)
        {
            RewardedVideos.onDoctorVideoShown();
        }

        currentRewardedVideo = string.Empty;
    }
}

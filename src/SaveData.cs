/*
 * Holds one save slot's progress (day, a per-day flag and achievements) in the static currentData.
 * Save writes it as JSON into PlayerPrefs under "savegame_" plus saveSlot, and Load(slot) reads it
 * back. Coins sit in their own PlayerPrefs key, shared by every slot and kept outside the JSON.
 */
using System;
using UnityEngine;

/// <summary>
/// One save slot, kept as JSON in PlayerPrefs under its file name; coins are kept apart from the
/// slots.
/// </summary>
[Serializable]
public class SaveData
{
    public int day = 1;
    public bool cleanedBoxToday;
    public AchievementData achievementData = new AchievementData();

    public static SaveData currentData = new SaveData();
    /// <summary>
    /// Only Save reads this; Load takes its slot as an argument and leaves this value as it is.
    /// </summary>
    public static int saveSlot = 0;

    public static int coins
    {
        // PlayerPrefs gives 0 for a key never set, so a new install starts with 0 coins.
        get { return PlayerPrefs.GetInt("coins"); }
    }

    public static void AddCoins(int _coins)
    {
        PlayerPrefs.SetInt("coins", coins + _coins);
    }

    public static string GetSaveFileName(int _slot)
    {
        return "savegame_" + _slot;
    }

    public static void Save()
    {
        PlayerPrefs.SetString(GetSaveFileName(saveSlot), JsonUtility.ToJson(currentData));
    }

    public static void Load(int _slot)
    {
        string fileName = GetSaveFileName(_slot);
        if (!PlayerPrefs.HasKey(fileName))
        {
            // A slot that was never saved starts fresh at day 1 and is not reported to analytics.
            currentData = new SaveData();
            return;
        }

        currentData = JsonUtility.FromJson<SaveData>(PlayerPrefs.GetString(fileName));
        AnalyticsHelper.AddSaveGameData(_slot, currentData);
    }
}

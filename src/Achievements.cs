/// <summary>
/// Turns the game's events into the game service's achievements.
/// </summary>
public static class Achievements
{
    /// <summary>
    /// Each of the four AchievementType values reports one fixed achievement ID on every call, with
    /// no counting here. Any other value, such as a cast integer, matches no case and reports
    /// nothing.
    /// </summary>
    public static void OnEvent(AchievementType _type, float _value = 0)
    {
        switch (_type)
        {
            case AchievementType.fetchedWater:
                GameServiceController.ReportAchievement(AchievementID.pw_waterboy);
                break;
            case AchievementType.wasteToBin:
                GameServiceController.ReportAchievement(AchievementID.pw_trashcollector);
                break;
            case AchievementType.playedOutside:
                GameServiceController.ReportAchievement(AchievementID.pw_playfulone);
                break;
            case AchievementType.StrokeMeter:
                GameServiceController.ReportAchievement(AchievementID.pw_petlover);
                break;
        }
    }
}

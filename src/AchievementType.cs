/// <summary>
/// The game events that Achievements.OnEvent maps to achievements.
/// </summary>
public enum AchievementType
{
    fetchedWater,
    wasteToBin,
    playedOutside,
    StrokeMeter
}

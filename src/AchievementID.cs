/// <summary>
/// Holds the achievement identifiers as string constants, so callers can pass a named ID to
/// achievement reporting instead of repeating the literal text.
/// </summary>
public class AchievementID
{
    /// <summary>
    /// Each value is the key reported for its achievement, so changing one string changes which
    /// achievement gets unlocked.
    /// </summary>
    public const string pw_veterinarian = "ACHIEVEMENT_ID_VETERINARIAN";
    public const string pw_decorator = "ACHIEVEMENT_ID_DECORATOR";
    
    public const string pw_apprentice = "ACHIEVEMENT_ID_APPRENTICE";
    public const string pw_journeyman = "ACHIEVEMENT_ID_JOURNEYMAN";
    public const string pw_expert = "ACHIEVEMENT_ID_EXPERT";
    public const string pw_master = "ACHIEVEMENT_ID_MASTER";

    public const string pw_petlover = "ACHIEVEMENT_ID_PETLOVER";
    public const string pw_cupid = "ACHIEVEMENT_ID_CUPID";
    public const string pw_playfulone = "ACHIEVEMENT_ID_PLAYFULONE";
    public const string pw_waterboy = "ACHIEVEMENT_ID_WATERBOY";
    public const string pw_trashcollector = "ACHIEVEMENT_ID_TRASHCOLLECTOR";
    public const string pw_goodlistener = "ACHIEVEMENT_ID_GOODLISTENER";
    public const string pw_sweety = "ACHIEVEMENT_ID_SWEETY";
    public const string pw_motivatedlearner = "ACHIEVEMENT_ID_MOTIVATEDLEARNER";
}

/// <summary>
/// Nothing is bought here: adsDisabled stays false unless a test sets it.
/// </summary>
public static class SpecialIapHandler
{
    public static bool adsDisabled = false;
}

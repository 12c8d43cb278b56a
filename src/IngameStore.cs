using System;

namespace Store
{
    /// <summary>
    /// Nothing is bought here: fullVersion and AnyIAPBought stay false unless a test sets them.
    /// </summary>
    public static class IngameStore
    {
        public static bool fullVersion = false;
        public static bool AnyIAPBought = false;

        public static Action<string, bool> OnPurchaseTracking = delegate {};

        public static int coins
        {
            get { return SaveData.coins; }
        }
    }
}

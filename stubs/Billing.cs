// Stand-in for the in-app billing plug-ins. There is no store here, so every purchase answers
// unpaid: the listener's PurchaseCanceled. Only a test (through InternalsVisibleTo) may make its
// own purchases answer paid, and it sets that back itself.
public static class GSSInAppPurchases
{
    internal static bool answerPaidInTest;

    public static void PurchaseItem(string sku, IGSSInAppPurchases listener)
    {
        if (answerPaidInTest) listener.PurchaseSuccessful(sku);
        else listener.PurchaseCanceled(sku);
    }
}

public static class PELDERIXInAppPurchases
{
    public static void PurchaseItem(string sku, IGSSInAppPurchases listener) => GSSInAppPurchases.PurchaseItem(sku, listener);
}

/// <summary>
/// Callbacks for a purchase outcome by SKU, plus store platform and product type enums.
/// </summary>
public interface IGSSInAppPurchases
{
    void PurchaseSuccessful(string sku);

    void PurchaseCanceled(string sku);
}

public enum Platform : int
{
    Google = 41,
    Apple = 42,
    Amazon = 43
}

public enum ProductType
{
    Consumable = 0,
    NonConsumable = 1,
}

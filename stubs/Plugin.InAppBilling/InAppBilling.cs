// Stands in for Plugin.InAppBilling (not served here): a plain store with the members that the
// app calls. It answers unpaid: it lists every product that the app asks for, none of them
// bought, and a purchase ends as the store's "not purchased" (null). Only the tests may set the
// store account to paid, through the internal StoreAccount.
namespace Plugin.InAppBilling;

public enum ItemType
{
    InAppPurchase,
    Subscription
}

public enum PurchaseState
{
    Unknown,
    Purchased,
    Canceled,
    PaymentPending
}

public class InAppBillingProduct
{
    public string ProductId { get; set; }
    public string LocalizedTitle { get; set; }
    public string LocalizedDescription { get; set; }
    public string LocalizedPrice { get; set; }
}

public class InAppBillingPurchase
{
    public string Id { get; set; }
    public string ProductId { get; set; }
    public string PurchaseToken { get; set; }
    public PurchaseState State { get; set; }
    public DateTime TransactionDateUtc { get; set; }
}

public interface IInAppBilling
{
    Task<bool> ConnectAsync(bool enablePendingPurchases = true);
    Task DisconnectAsync();
    Task<IEnumerable<InAppBillingProduct>> GetProductInfoAsync(ItemType itemType, params string[] productIds);
    Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType);
    Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType, string obfuscatedAccountId = null, string obfuscatedProfileId = null, string subOfferToken = null);
}

public static class CrossInAppBilling
{
    public static IInAppBilling Current { get; } = new InAppBillingImplementation();
}

/// <summary>
/// What the store knows of the user's account: the products it lets the user pay for, and
/// those bought. Both start empty, so every purchase is refused.
/// </summary>
internal static class StoreAccount
{
    internal static readonly HashSet<string> PayableProductIds = new();

    internal static readonly List<InAppBillingPurchase> Purchases = new();
}

internal class InAppBillingImplementation : IInAppBilling
{
    public Task<bool> ConnectAsync(bool enablePendingPurchases = true) => Task.FromResult(true);

    public Task DisconnectAsync() => Task.CompletedTask;

    public Task<IEnumerable<InAppBillingProduct>> GetProductInfoAsync(ItemType itemType, params string[] productIds)
        => Task.FromResult(productIds.Select(productId => new InAppBillingProduct
        {
            ProductId = productId,
            LocalizedTitle = productId,
            LocalizedDescription = string.Empty,
            LocalizedPrice = "$4.99"
        }));

    public Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType)
    {
        lock (StoreAccount.Purchases)
        {
            return Task.FromResult<IEnumerable<InAppBillingPurchase>>(StoreAccount.Purchases.ToList());
        }
    }

    public Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType, string obfuscatedAccountId = null, string obfuscatedProfileId = null, string subOfferToken = null)
    {
        lock (StoreAccount.Purchases)
        {
            if (!StoreAccount.PayableProductIds.Contains(productId))
            {
                return Task.FromResult<InAppBillingPurchase>(null);
            }
            var purchase = new InAppBillingPurchase
            {
                Id = Guid.NewGuid().ToString("N"),
                ProductId = productId,
                PurchaseToken = Guid.NewGuid().ToString("N"),
                State = PurchaseState.Purchased,
                TransactionDateUtc = DateTime.UtcNow
            };
            StoreAccount.Purchases.Add(purchase);
            return Task.FromResult(purchase);
        }
    }
}

/*
 * Result of a purchase attempt: the required product view model, and whether the purchase
 * completed or is still pending.
 */
namespace WelmeBex.InAppPurchasing
{
    public class PurchaseProductResult
    {
        private readonly IInAppProductViewModel productViewModel;
        private readonly bool purchaseCompleted;
        private readonly bool isPending;

        public required IInAppProductViewModel Product { get => productViewModel; init => productViewModel = value; }

        public bool IsPurchaseCompleted { get => purchaseCompleted; init => purchaseCompleted = value; }

        public bool IsPending { get => isPending; init => isPending = value; }
    }
}

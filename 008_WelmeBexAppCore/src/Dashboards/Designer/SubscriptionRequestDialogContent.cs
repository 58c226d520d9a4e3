using WelmeBex.AppCore.Services;
using WelmeBex.Dashboards.Enums;
using WelmeBex.InAppPurchasing;

namespace WelmeBex.Dashboards.Designer
{
    public enum DialogActionStyle
    {
        Default,
        Continue,
    }

    /// <summary>
    /// An action a dialog offers: its button's title and style, and what it does.
    /// </summary>
    public class DialogAction(Action action)
    {
        public string Title { get; init; }

        public DialogActionStyle Style { get; init; }

        public bool Enabled { get; init; }

        public void Invoke() => action();
    }

    /// <summary>
    /// Asks for the subscription to a group of features: the message, the group and the product
    /// type asked about, and the action that goes on once the group is unlocked.
    /// </summary>
    public class SubscriptionRequestDialogContent(string message, IAPGroup group, ProductType productType)
    {
        public string Message { get; } = message;

        public IAPGroup Group { get; } = group;

        public ProductType ProductType { get; } = productType;

        public DialogAction Action { get; init; }
    }

    /// <summary>
    /// A dialog of the app, presented by the dialog service.
    /// </summary>
    public class WelmeBexDialogViewModel(SubscriptionRequestDialogContent content)
    {
        public SubscriptionRequestDialogContent Content { get; } = content;

        /// <summary>
        /// The action chosen: it runs only when the product the app is unlocked with unlocks the
        /// content's group; false when it doesn't.
        /// </summary>
        public async Task<bool> ContinueAsync(IVehicleManagementService vehicleManagementService)
        {
            var skInformation = await vehicleManagementService.GetSkInformation();
            if (!Enum.TryParse(skInformation.ProductId, out IAP product) || !Enum.IsDefined(product))
                product = IAP.Unknown;

            if (!product.IsUnlocked(Content.Group))
                return false;

            Content.Action.Invoke();
            return true;
        }
    }
}

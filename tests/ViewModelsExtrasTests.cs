using Plugin.InAppBilling;
using WelmeBex.AppCore.Services;
using WelmeBex.InAppPurchasing;
using WelmeBex.Mvvm.ViewModels.Settings.Extras;
using WelmeBex.OBD2;
using Xunit;

namespace WelmeBex.Tests;

/// <summary>
/// The extras screens' view models over the app's purchase service and the billing stand-in,
/// which answers unpaid.
/// </summary>
[Collection(nameof(StoreAccount))]
public class ViewModelsExtrasTests : IDisposable
{
    /// <summary>
    /// Each test instance gets its own temporary directory for the purchase service's files.
    /// </summary>
    private readonly string folder = Directory.CreateTempSubdirectory("extras").FullName;

    public void Dispose() => Directory.Delete(folder, true);

    [Fact]
    public async Task ExtrasAreListedAsNotPurchasedAndAPurchaseIsRefused()
    {
        var service = new InAppPurchaseService(new ScanTool(), new InAppPurchasingTests.MessageLog(), new InAppPurchasingTests.AppFolders(folder), new InAppPurchasingTests.AppInformation(), null);
        var dialogs = Answers.Of<IDialogService>();
        // Any scanner permission request is answered as granted with a true flag.
        Answers.For(dialogs).Results[nameof(IDialogService.HandleScannerPermissionsAsync)] = (true, ScannerPermissions.Granted);
        var errors = Answers.Of<IErrorService>();
        var navigation = Answers.Of<INavigationService>();
        var settingsNavigation = Answers.Of<ISettingsNavigation>();
        Answers.For(navigation).Results["get_" + nameof(INavigationService.Settings)] = settingsNavigation;

        var categories = new ExtrasCategoriesViewModel(service, dialogs, navigation, errors);
        await categories.OnPageAppearingAsync();
        Assert.NotEmpty(categories.Categories);
        Assert.All(categories.Categories, category => Assert.True(category.HasDetails));
        await categories.CategorySelectedCommand.ExecuteAsync(categories.Categories[0]);
        // Args[0] is the category view model and Args[1] a string; both are passed on unchanged to
        // the category screen.
        object[] opened = Answers.For(settingsNavigation).Calls.Single().Args;

        var category = new ExtrasCategoryViewModel(service, new ScanTool(), navigation, Answers.Of<INetworkConnectivityService>(), dialogs, errors);
        category.SetInAppProductCategory((InAppProductCategoryViewModel)opened[0], (string)opened[1]);
        await category.OnPageAppearingAsync();
        // Loading has finished once appearing returns.
        Assert.False(category.IsInProgress);
        Assert.NotEmpty(category.Products);
        Assert.All(category.Products, product => Assert.False(product.WasPurchased));
        // Every listed product must carry a non-empty price from the billing side.
        Assert.All(category.Products, product => Assert.False(string.IsNullOrEmpty(product.Price)));
        await category.ProductSelectedCommand.ExecuteAsync(category.Products[0]);
        // The last settings navigation opened the product, passed as its first argument.
        var product = (IInAppProductViewModel)Answers.For(settingsNavigation).Calls.Last().Args[0];

        var productViewModel = new ExtrasProductViewModel(service, navigation, dialogs, errors, new InlineMainThread());
        productViewModel.SetInAppProduct(product);
        // Before buying, the button is Ready and shows the product's formatted price.
        Assert.Equal((BuyButtonState.Ready, product.FormattedPrice), (productViewModel.BuyButtonState, productViewModel.BuyButtonText));
        await productViewModel.BuyCommand.ExecuteAsync(null);

        Assert.False(product.WasPurchased);
        // The license lookup by product identifier confirms no license was recorded.
        Assert.False(service.GetLicensedFeatureAttributes(product.ProductIdentifier).IsLicensed);
        Assert.Empty(Answers.For(errors).Calls);
        // The refusal shows up as the last dialog call, an OK alert whose first argument is the
        // purchase error text.
        Assert.Equal((nameof(IDialogService.DisplayOKAlert), (object)WelmeBex.Resources.General.Strings.PurchaseErrorText),
            (Answers.For(dialogs).Calls.Last().Name, Answers.For(dialogs).Calls.Last().Args[0]));
    }

    [Fact]
    public async Task AClearedProductSelectionOpensNothing()
    {
        var navigation = Answers.Of<INavigationService>();
        var category = new ExtrasCategoryViewModel(Answers.Of<IInAppPurchaseService>(), new ScanTool(), navigation, Answers.Of<INetworkConnectivityService>(), Answers.Of<IDialogService>(), Answers.Of<IErrorService>());

        // The page clears the tapped row's selection, which runs the command again with no product.
        await category.ProductSelectedCommand.ExecuteAsync(null);

        Assert.Empty(Answers.For(navigation).Calls);
    }
}

using System.Collections.ObjectModel;

namespace WelmeBex.Mvvm.ViewModels.Settings.Extras
{
    /// <summary>
    /// A category that lists its products as a group of features, each as its kind of product.
    /// </summary>
    public interface IExtrasGroupViewModel
    {
        ObservableCollection<ExtrasFeatureProductViewModel> FeatureViewModels { get; }
    }

    /// <summary>
    /// A product of a group of features.
    /// </summary>
    public abstract class ExtrasFeatureProductViewModel(ExtrasProduct product)
    {
        public ExtrasProduct Product => product;
    }

    /// <summary>
    /// The product that comes with signing in to an account.
    /// </summary>
    public class SignInExtrasProductViewModel(ExtrasProduct product) : ExtrasFeatureProductViewModel(product);

    public class ThemeExtrasProductViewModel(ExtrasProduct product) : ExtrasFeatureProductViewModel(product);

    /// <summary>
    /// The product that raises the number of screens (dashboards) the app keeps.
    /// </summary>
    public class MaximumScreensExtrasProductViewModel(ExtrasProduct product) : ExtrasFeatureProductViewModel(product);

    /// <summary>
    /// Any other feature of the group.
    /// </summary>
    public class ProFeatureExtrasProductViewModel(ExtrasProduct product) : ExtrasFeatureProductViewModel(product);
}

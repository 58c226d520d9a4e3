using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.OBD2.Enhanced;

namespace WelmeBex.Mvvm.ViewModels.Enhanced;

public class EnhancedNetworkOption : SingleOptionItem
{
  #region Members

  private readonly EnhancedNetwork enhancedNetwork;

  #endregion // Members

  #region Constructors

  /// <summary>
  /// Wraps a new EnhancedNetwork so EnhancedNetwork is never null when an option is created without
  /// arguments.
  /// </summary>
  public EnhancedNetworkOption() : this(new EnhancedNetwork())
  {
    // Nothing to do
  }

  public EnhancedNetworkOption(EnhancedNetwork enhancedNetwork)
  {
    this.enhancedNetwork = enhancedNetwork;
  }

  #endregion // Constructors

  #region Properties

  public EnhancedNetwork EnhancedNetwork => enhancedNetwork;

  #endregion // Properties
}

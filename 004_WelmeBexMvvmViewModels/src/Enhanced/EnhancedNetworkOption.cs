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

  /// <summary>
  /// The option is named by its network's name and adapter requirements.
  /// </summary>
  public EnhancedNetworkOption(EnhancedNetwork enhancedNetwork)
  {
    this.enhancedNetwork = enhancedNetwork;
    Name = enhancedNetwork.NameWithSpecialAdapterRequirements;
  }

  #endregion // Constructors

  #region Properties

  public EnhancedNetwork EnhancedNetwork => enhancedNetwork;

  /// <summary>
  /// The network's OBD protocol, which the options are grouped by.
  /// </summary>
  public string ProtocolText => enhancedNetwork.OBDProtocol.ToString();

  #endregion // Properties
}

/*
 * Reports the outcome of choosing an enhanced network: canceled, asked for a scan, or picked a
 * network.
 */
using WelmeBex.OBD2.Enhanced;

namespace WelmeBex.AppCore.Primitives;

public class EnhancedNetworkSelectionResult
{
    private readonly bool mUserCanceled;
    private readonly bool mShouldPerformNetworkScan;
    private readonly EnhancedNetwork? mSelectedNetwork;

    public bool UserCanceled
    {
        get => mUserCanceled;
        init => mUserCanceled = value;
    }

    public bool ShouldPerformNetworkScan
    {
        get => mShouldPerformNetworkScan;
        init => mShouldPerformNetworkScan = value;
    }

    /// <summary>
    /// Left null unless an initializer sets it, as in a result built with only a cancel or scan
    /// flag.
    /// </summary>
    public EnhancedNetwork? SelectedNetwork
    {
        get => mSelectedNetwork;
        init => mSelectedNetwork = value;
    }
}

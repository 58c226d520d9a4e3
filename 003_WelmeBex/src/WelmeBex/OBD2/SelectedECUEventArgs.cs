/*
 * Event data carrying an EcuSupportedPIDs object, ECU names keyed by EcuId, and an active ECU. The
 * first two are stored references handed to handlers unchanged, so a handler can alter the
 * dictionary's contents; ActiveECU has a public setter, so handlers can also replace it after
 * construction.
 */
using WelmeBex.OBD2.Parameters;
using System;
using System.Collections.Generic;

namespace WelmeBex.OBD2;

public class SelectedECUEventArgs : EventArgs
{
    private readonly EcuSupportedPIDs _supportedPIDs;
    private readonly Dictionary<EcuId, string> _ecuNames;
    private EcuId _activeECU;

    public SelectedECUEventArgs(EcuSupportedPIDs supportedPIDs, Dictionary<EcuId, string> ecuNames, EcuId activeECU)
    {
        _supportedPIDs = supportedPIDs;
        _ecuNames = ecuNames;
        _activeECU = activeECU;
    }

    public EcuSupportedPIDs SupportedPIDs
    {
        get
        {
            return _supportedPIDs;
        }
    }

    public Dictionary<EcuId, string> ECUNames
    {
        get
        {
            return _ecuNames;
        }
    }

    public EcuId ActiveECU
    {
        get
        {
            return _activeECU;
        }
        set
        {
            _activeECU = value;
        }
    }
}

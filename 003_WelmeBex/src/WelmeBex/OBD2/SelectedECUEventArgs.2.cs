/*
 * Event data naming the active ECU, set by the constructor and reassignable through the public
 * setter.
 */
using System;
using System.Collections.Generic;

namespace WelmeBex.OBD2
{
  public class SelectedECUEventArgs : EventArgs
  {
    public SelectedECUEventArgs(Dictionary<EcuId, SupportedPIDs> supportedPIDs, Dictionary<EcuId, string> ecuNames, EcuId activeECU)
    {
      this.ActiveECU = activeECU;
    }

    public EcuId ActiveECU { get; set; }
  }
}

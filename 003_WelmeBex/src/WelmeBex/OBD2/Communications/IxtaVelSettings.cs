
namespace WelmeBex.OBD2.Communications
{
    /// <summary>
    /// Options that apply only to IxtaVel adapters: the LED state and the MX+ pairing mode.
    /// </summary>
    public class IxtaVelSettings
    {
        bool ledsEnabled;
        IxtaVelMXPPairingMode mxpPairingMode;

        public bool LEDsEnabled
        {
            get { return ledsEnabled; }
            set { ledsEnabled = value; }
        }

        public IxtaVelMXPPairingMode IxtaVelMXPPairingMode
        {
            get { return mxpPairingMode; }
            set { mxpPairingMode = value; }
        }
    }
}

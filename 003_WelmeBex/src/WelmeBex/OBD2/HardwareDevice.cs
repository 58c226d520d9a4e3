using System.ComponentModel;

using NineRays.Obfuscator;

namespace WelmeBex.OBD2
{
    /// <summary>
    /// Generic is 0, so a default value means no specific adapter model. Members after it are
    /// numbered by position, so inserting or reordering shifts every later value. New models go at
    /// the end, as IxtaVelMXPlus does.
    /// </summary>
    [Obfuscate]
    [SpecialNamespace("n")]
    [SpecialName("hwd")]
    public enum HardwareDevice
    {
        [Description("Generic")]
        Generic = 0,

        [Description("IxtaVel")]
        IxtaVel,

        [Description("IxtaVel CI")]
        IxtaVelCI,

        [Description("IxtaVel S")]
        IxtaVelS,

        [Description("IxtaVel SX")]
        IxtaVelSX,

        [Description("IxtaVel FX")]
        IxtaVelFX,

        [Description("IxtaVel MX Bluetooth")]
        IxtaVelMX,

        [Description("IxtaVel MX Wi-Fi")]
        IxtaVelMXWiFi,

        [Description("IxtaVel LX")]
        IxtaVelLX,

        [Description("STN Generic")]
        STNGeneric,

        [Description("ElmScan 5 Compact")]
        ElmScan5Compact,

        [Description("Ready-or-Not")]
        ReadyOrNot,

        [Description("microOBD 200")]
        MicroOBD,

        [Description("Multiprotocol OBD II to UART Interpreter")]
        MultiprotocolOBDIItoUARTInterpreter,

        [Description("Automatic Car Adapter")]
        AutomaticCarAdapter,

        [Description("LELink")]
        LELink,

        [Description("Carista")]
        Carista,

        [Description("Viecar")]
        Viecar,

        [Description("Kiwi 3")]
        Kiwi3,

        [Description("Vinli")]
        Vinli,

        [Description("Vgate iCar")]
        VgateiCar,

        [Description("Veepeak")]
        Veepeak,

        [Description("Cacagoo")]
        Cacagoo,

        [Description("IxtaVel MX+")]
        IxtaVelMXPlus,
    }
}

/*
 * Holds the enums behind ELM adapter settings and device identity: ECU response wait time,
 * adaptive timing level, which OBD pin pair carries CAN, the hardware device kind, line-ending
 * styles and the pairing mode, plus two CAN baud-rate fields. Each choice shown to a user carries
 * either a fixed Description or a localized resource label.
 */
using System.Reflection;
using System.ComponentModel;
using WelmeBex.OBD2.Communications.Channels;
using WelmeBex.Resources.General;

namespace WelmeBex.OBD2.Communications
{
    internal static class CANBaudRates
    {
        internal static readonly int BR125K;
        internal static readonly int BR500K;
    }


    [Obfuscation(Exclude = false)]
    public enum EcuResponseWaitTime
    {
        /// <summary>
        /// Default is 0 and is labeled as automatic; every other member's value is its wait in
        /// milliseconds, so WT_300 holds 300 and can be used as a number directly.
        /// </summary>
        [GeneralResourcefulDescription(StringsKeys.EcuResponseTimeoutAuto)]Default = 0x00,
        [Description("100 msec")]WT_100 = 100,
        [Description("200 msec")]WT_200 = 200,
        [Description("300 msec")]WT_300 = 300,
        [Description("400 msec")]WT_400 = 400,
        [Description("600 msec")]WT_600 = 600,
        [Description("800 msec")]WT_800 = 800,
        [Description("1000 msec")]WT_1000 = 1000
    }

    [Obfuscation(Exclude = false)]
    public enum ElmAdaptiveTiming
    {
        /// <summary>
        /// Off is 0, so Normal and Aggressive take 1 and 2, the same digits that appear in the
        /// ATAT0, ATAT1 and ATAT2 commands.
        /// </summary>
        [GeneralResourcefulDescription(StringsKeys.Off)]Off = 0,
        [Description("Normal")]Normal, 
        [Description("Aggressive")]Aggressive 
    }

    [Obfuscation(Exclude = false)]
    public enum CANBusPins
    {
        /// <summary>
        /// None is 0 and is the default; the two pin pairs are 1 and 2, and Unknown sits apart at
        /// 4096.
        /// </summary>
        None = 0,
        Pins_6_14 = 1,
        Pins_3_11 = 2,
        Unknown = 4096
    }

    /// <summary>
    /// Keep the existing values; they may be stored.
    /// </summary>
    [Obfuscation(ApplyToMembers = false, Exclude = false)]
    public enum HardwareDevice
    {
        [Description("Generic")]Generic = 0,
        [Description("IxtaVel")]IxtaVel = 1,
        [Description("IxtaVel CI")]IxtaVelCI = 2,
        [Description("IxtaVel S")]IxtaVelS = 3,
        [Description("IxtaVel SX")]IxtaVelSX = 4,
        [Description("IxtaVel FX")]IxtaVelFX = 5,
        [Description("IxtaVel MX Bluetooth")]IxtaVelMX = 6,
        [Description("IxtaVel MX Wi-Fi")]IxtaVelMXWiFi = 7,
        [Description("IxtaVel LX")]IxtaVelLX = 8,
        [Description("STN Generic")]STNGeneric = 9,
        [Description("ElmScan 5 Compact")]ElmScan5Compact = 10,
        [Description("Ready-or-Not")]ReadyOrNot = 11,
        [Description("microOBD 200")]MicroOBD = 12,
        [Description("Multiprotocol OBD II to UART Interpreter")]MultiprotocolOBDIItoUARTInterpreter = 13,
        [Description("Automatic Car Adapter")]AutomaticCarAdapter = 14,
        [Description("LELink")]LELink = 15,
        [Description("Carista")]Carista = 16,
        [Description("Viecar")]Viecar = 17,
        [Description("Kiwi 3")]Kiwi3 = 18,
        [Description("Vinli")]Vinli = 19,
        [Description("Vgate iCar")]VgateiCar = 20,
        [Description("Veepeak")]Veepeak = 21,
        [Description("Cacagoo")]Cacagoo = 22,
        [Description("IxtaVel MX+")]IxtaVelMXPlus = 23,
        [Description("IxtaVel EX")]IxtaVelEX = 24,
        [Description("IxtaVel CX")]IxtaVelCX = 25,
        [Description("Carbyte")]Carbyte = 26,
        /// <summary>
        /// Values run from 0 to 27 without gaps; Unknown below is -1, outside that range.
        /// </summary>
        [Description("IxtaVel MX+ Bluetooth LE")]IxtaVelMXplusBluetoothLE = 27,
        /// <summary>
        /// Not yet known: the device is inferred from the link type when it is first read.
        /// </summary>
        [Description("Unknown")]Unknown = -1,
    }

    [Obfuscation(ApplyToMembers = false, Exclude = false)]
    enum ElmLineEndings
    {
        Normal, // \r\n
        InterFrame, // \r
        OneBytePerLine // \r\n after each byte
    }

    [Obfuscation(ApplyToMembers = true, Exclude = false)]
    public enum IxtaVelMXPPairingMode
    {
        /// <summary>
        /// Auto is 0, so an unset or default value means automatic pairing.
        /// </summary>
        [GeneralResourcefulDescription(StringsKeys.PairingModeAutomatic)]Auto = 0,
        [GeneralResourcefulDescription(StringsKeys.PairingModeManual)]Manual = 1
    }
}

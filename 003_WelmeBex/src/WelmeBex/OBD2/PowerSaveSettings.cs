/*
 * Models an OBD-II adapter's sleep and wake settings and turns them into text commands.
 * STNPowerSaveSettings groups four trigger kinds: UART activity, the external input, voltage level
 * and voltage change. Each kind is a StnPowerSaveSetting whose GetSetCommands builds its command
 * strings, with OnOff turning each boolean into "on" or "off". The Options flags give each of
 * these four groups one bit. Voltages are formatted with the invariant culture, so the command
 * text does not change with the system locale.
 */
using System.Collections.Generic;

namespace WelmeBex.OBD2
{
    /// <summary>
    /// Holds ELM and STN settings; only the STN part is exposed.
    /// </summary>
    public class PowerSaveSettings
    {
        readonly ELMPowerSaveSettings elmSettings;
        readonly STNPowerSaveSettings stnSettings;

        public STNPowerSaveSettings STNSettings => stnSettings;
    }

    /// <summary>
    /// Values are accepted through setters only; this class has no getters.
    /// </summary>
    public class ELMPowerSaveSettings {
        byte rawByte;
        bool isProgrammableParameterOn;
        bool masterEnableOn;
        bool uartSleepTriggerOn;
        ELMLowerPowerTimeout uartSleepTimeout;

        bool IsProgrammableParameterOn {
            set => isProgrammableParameterOn = value;
        }
        public bool MasterEnableOn {
            set => masterEnableOn = value;
        }
        public bool UartSleepTriggerOn {
            set => uartSleepTriggerOn = value;
        }
        public ELMLowerPowerTimeout UartSleepTimeout {
            set => uartSleepTimeout = value;
        }
    }

    /// <summary>
    /// Holds read-only references to the four group settings, plus a control mode and Options set
    /// through setters only.
    /// </summary>
    public class STNPowerSaveSettings
    {
        STNPowerMode controlMode;

        readonly UartSleepWakePowerSaveSettings uart;
        readonly ExternalSleepWakePowerSaveSettings external;
        readonly VoltageLevelPowerSaveSettings voltageLevel;
        readonly VoltageChangePowerSaveSetting voltageChange;
        Options setOptions;

        public STNPowerMode ControlMode
        {
            set => controlMode = value;
        }

        public UartSleepWakePowerSaveSettings Uart => uart;
        public ExternalSleepWakePowerSaveSettings External => external;
        public VoltageLevelPowerSaveSettings VoltageLevel => voltageLevel;
        public VoltageChangePowerSaveSetting VoltageChangeWake => voltageChange;

        public Options SetOptions
        {
            set => setOptions = value;
        }

        /// <summary>
        /// Combine the flags with |; for example, Uart | VoltageLevel is 0b101, which is 5.
        /// </summary>
        [System.Flags]
        [System.Reflection.Obfuscation(Exclude = false)]
        public enum Options
        {
            None         = 0b0,
            Uart         = 0b1,
            External     = 0b10,
            VoltageLevel = 0b100,
            VoltageChange= 0b1000,
            /// <summary>
            /// All equals the four group bits together, 1|2|4|8 = 15, so a new group needs its bit
            /// added here.
            /// </summary>
            All = 0b1111
        }
    }

    public class VoltageLevelPowerSaveSettings : StnPowerSaveSetting
    {
        readonly VoltageLevelPowerSaveSetting sleep;
        readonly VoltageLevelPowerSaveSetting wake;

        /// <summary>
        /// Availability comes from the sleep setting alone; the wake setting's IsAvailable is not
        /// consulted.
        /// </summary>
        public bool IsAvailable => Sleep.IsAvailable;
        public VoltageLevelPowerSaveSetting Sleep => sleep;
        public VoltageLevelPowerSaveSetting Wake => wake;

        /// <summary>
        /// The voltage level triggers on or off, then the sleep and wake levels: below (&lt;) or
        /// above (&gt;) the voltage for the time in seconds.
        /// </summary>
        public override string[] GetSetCommands() => new[]
        {
            $"STSLVL {OnOff(Sleep.TriggerOn)}, {OnOff(Wake.TriggerOn)}",
            $"STSLVLS {Level(Sleep)}",
            $"STSLVLW {Level(Wake)}"
        };

        /// <summary>
        /// A setting that triggers below 12.2 volts for 30 seconds gives "&lt;12.20, 30"; the
        /// invariant culture keeps the '.' decimal point, and 0.00 always gives two places.
        /// </summary>
        private static string Level(VoltageLevelPowerSaveSetting setting) => string.Create(System.Globalization.CultureInfo.InvariantCulture, $"{(setting.TriggerBelowThreshold ? "<" : ">")}{setting.Voltage:0.00}, {setting.Time}");
    }

    public class VoltageLevelPowerSaveSetting
    {
        bool isAvailable;
        bool triggerOn;
        bool triggerBelowThreshold;
        double voltage;
        int time;

        /// <summary>
        /// The setters are private, so only this class can set these values.
        /// </summary>
        public bool IsAvailable { get => isAvailable; private set => isAvailable = value; }
        public bool TriggerOn { get => triggerOn; private set => triggerOn = value; }
        public bool TriggerBelowThreshold { get => triggerBelowThreshold; private set => triggerBelowThreshold = value; }
        public double Voltage { get => voltage; private set => voltage = value; }
        public int Time { get => time; private set => time = value; }
    }

    /// <summary>
    /// Polarity picks the sign in STSLVGW: rising gives "+", falling "-" and any other value no
    /// sign. For example, a rise of 0.2 within 1000 gives "STSLVGW +0.20, 1000".
    /// </summary>
    public class VoltageChangePowerSaveSetting : StnPowerSaveSetting
    {
        bool isAvailable;
        bool triggerOn;
        VoltageChangeTriggerPolarity polarity;
        double voltage;
        int time;

        public bool IsAvailable { get => isAvailable; private set => isAvailable = value; }
        public bool TriggerOn { get => triggerOn; private set => triggerOn = value; }
        public VoltageChangeTriggerPolarity Polarity { get => polarity; private set => polarity = value; }
        public double Voltage { get => voltage; private set => voltage = value; }
        public int Time { get => time; private set => time = value; }

        /// <summary>
        /// The wake on a voltage change on or off, then the change (signed when only a rise or
        /// only a fall wakes) within the time in milliseconds.
        /// </summary>
        public override string[] GetSetCommands() => new[]
        {
            $"STSLVG {OnOff(TriggerOn)}",
            string.Create(System.Globalization.CultureInfo.InvariantCulture, $"STSLVGW {(Polarity == VoltageChangeTriggerPolarity.RisingVoltage ? "+" : Polarity == VoltageChangeTriggerPolarity.FallingVoltage ? "-" : string.Empty)}{Voltage:0.00}, {Time}")
        };
    }

    public class UartSleepWakePowerSaveSettings : StnPowerSaveSetting
    {
        readonly UartSleepPowerSaveSetting sleep;
        readonly UartWakePowerSaveSetting wake;

        /// <summary>
        /// Only when this is true does GetSetCommands add the STSLUWP wake pulse command.
        /// </summary>
        bool shouldChangeWakeSettings;

        public UartSleepPowerSaveSetting Sleep => sleep;
        public UartWakePowerSaveSetting Wake => wake;
        public bool ShouldChangeWakeSettings => shouldChangeWakeSettings;

        /// <summary>
        /// The UART sleep and wake triggers on or off and the inactivity time in seconds before
        /// sleep; the wake pulse's shortest and longest times only when the wake settings change.
        /// </summary>
        public override string[] GetSetCommands()
        {
            // The trigger states come first, then the timeout: sleep on, wake off and a timeout of
            // 600 give "STSLU on, off" and "STSLUIT 600".
            var commands = new List<string>
            {
                $"STSLU {OnOff(Sleep.UartSleepTriggerOn)}, {OnOff(Wake.UartWakeTriggerOn)}",
                $"STSLUIT {Sleep.UartSleepTimeout}"
            };
            // Without the flag no wake pulse command is added, and just these two commands are
            // returned.
            if (ShouldChangeWakeSettings)
                commands.Add($"STSLUWP {Wake.UartWakeupPulseMin}, {Wake.UartWakeupPulseMax}");
            return commands.ToArray();
        }
    }

    public class UartSleepPowerSaveSetting
    {
        bool uartSleepTriggerOn;
        int uartSleepTimeout;

        /// <summary>
        /// The constructor is internal, so code outside this assembly cannot create one.
        /// </summary>
        internal UartSleepPowerSaveSetting() { }

        public bool UartSleepTriggerOn { get => uartSleepTriggerOn; set => uartSleepTriggerOn = value; }
        public int UartSleepTimeout { get => uartSleepTimeout; set => uartSleepTimeout = value; }
    }

    /// <summary>
    /// The pulse times are unsigned, so no negative value can reach STSLUWP.
    /// </summary>
    public class UartWakePowerSaveSetting
    {
        bool uartWakeTriggerOn;
        uint uartWakeupPulseMin;
        uint uartWakeupPulseMax;

        public bool UartWakeTriggerOn { get => uartWakeTriggerOn; set => uartWakeTriggerOn = value; }
        public uint UartWakeupPulseMin { get => uartWakeupPulseMin; set => uartWakeupPulseMin = value; }
        public uint UartWakeupPulseMax { get => uartWakeupPulseMax; set => uartWakeupPulseMax = value; }
    }

    /// <summary>
    /// Sleep on, wake on, 1000 and 2000 give "STSLX on, on", "STSLXS 1000" and "STSLXW 2000", in
    /// that order.
    /// </summary>
    public class ExternalSleepWakePowerSaveSettings : StnPowerSaveSetting
    {
        readonly ExternalSleepPowerSaveSetting sleep;
        readonly ExternalWakePowerSaveSetting wake;

        public ExternalSleepPowerSaveSetting Sleep => sleep;
        public ExternalWakePowerSaveSetting Wake => wake;

        /// <summary>
        /// The external (SLEEP input) triggers on or off, then the time the input must be active
        /// before sleep and inactive before wake, in milliseconds.
        /// </summary>
        public override string[] GetSetCommands() => new[]
        {
            $"STSLX {OnOff(Sleep.ExternalSleepTriggerOn)}, {OnOff(Wake.ExternalWakeTriggerOn)}",
            $"STSLXS {Sleep.ExternalSleepMinActiveTime}",
            $"STSLXW {Wake.ExternalWakeMinInactiveTime}"
        };
    }

    public class ExternalSleepPowerSaveSetting
    {
        bool externalSleepTriggerOn;
        uint externalSleepMinActiveTime;

        public bool ExternalSleepTriggerOn { get => externalSleepTriggerOn; set => externalSleepTriggerOn = value; }
        /// <summary>
        /// Unsigned, so the STSLXS time is never negative.
        /// </summary>
        public uint ExternalSleepMinActiveTime { get => externalSleepMinActiveTime; set => externalSleepMinActiveTime = value; }
    }

    public class ExternalWakePowerSaveSetting
    {
        bool externalWakeTriggerOn;
        uint externalWakeMinInactiveTime;

        public bool ExternalWakeTriggerOn { get => externalWakeTriggerOn; set => externalWakeTriggerOn = value; }
        /// <summary>
        /// Unsigned, so the STSLXW time is never negative.
        /// </summary>
        public uint ExternalWakeMinInactiveTime { get => externalWakeMinInactiveTime; set => externalWakeMinInactiveTime = value; }
    }

    /// <summary>
    /// Each subclass returns its own command strings as an array, and OnOff supplies the lowercase
    /// on or off words that those commands use.
    /// </summary>
    public abstract class StnPowerSaveSetting
    {
        public abstract string[] GetSetCommands();

        protected static string OnOff(bool on) => on ? "on" : "off";
    }
}

/*
 * Chooses whether a trigger responds to rising voltage, falling voltage or both, labeled +, - and
 * +/-.
 */
using System.ComponentModel;
using System.Reflection;
using WelmeBex.Resources.General;

namespace WelmeBex.OBD2
{
    [Obfuscation(Exclude = false)]
    public enum VoltageChangeTriggerPolarity
    {
        [Description("+/-")]RisingAndFallingVoltage,
        [Description("+")]RisingVoltage,
        [Description("-")]FallingVoltage
    }
}

/*
 * Builds one standard entry when created. The entry uses the voltage name from the resource
 * lookup, scale 1, MediumHigh level, the volts kind, bounds from 0 to 24 in volts, and a key read
 * from the resource lookup.
 */
namespace App.Iteration {
    using Formulas;
    using Diagnostics;
    using Configuration3;
    using System.Runtime.CompilerServices;

    public class ParameterSet {
        public readonly StandardEntry Parameters;

        internal ParameterSet() => 
            this.Parameters = new StandardEntry(StringResources.DefaultName, 0, 0, true, new Formulas.Scale(1), EntryLevel.MediumHigh, MeasureKind.Volts, new Measurement(new Bounds(0.0, 24.0), MeasureKind.Volts), new ParameterKey((string) App.Core.ResourceLookup.VoltageKey()));

        private static class StringResources
        {
            internal static readonly string DefaultName;

            /// <summary>
            /// DefaultName is read once, when the ParameterSet constructor first touches
            /// StringResources.
            /// </summary>
            static StringResources() => 
                DefaultName = (string) App.Core.ResourceLookup.VoltageName();
        }
    }
}

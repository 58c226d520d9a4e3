/*
 * Pairs value bounds with a unit system, which each constructor gets in a different way. The units
 * are looked up in QuantityCatalog from a measure kind, passed in directly, or created by
 * UnitSystem.Create from a value factory.
 */
namespace App.Iteration {
    using Configuration3;
    using System.Diagnostics;

    public class Measurement {
        private readonly UnitSystem units;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly Bounds bounds;
        public static readonly Measurement Default;

        /// <summary>
        /// Default covers 0 to 100 in the percentage kind.
        /// </summary>
        static Measurement() => 
            Default = new Measurement(new Bounds(0.0, 100.0), MeasureKind.Percentage);

        /// <summary>
        /// Passes a null factory to the factory constructor, so the units come from
        /// UnitSystem.Create with all three arguments null.
        /// </summary>
        public Measurement(Bounds bounds) : this(bounds, (ValueFactory) null)
        {
        }

        public Measurement(Bounds bounds, MeasureKind kind)
        {
            this.bounds = bounds;
            this.units = QuantityCatalog.Get(kind);
        }

        public Measurement(Bounds bounds, UnitSystem units)
        {
            this.bounds = bounds;
            this.units = units;
        }

        public Measurement(Bounds bounds, ValueFactory factory)
        {
            this.bounds = bounds;
            this.units = UnitSystem.Create(factory, null, null);
        }
    }
}

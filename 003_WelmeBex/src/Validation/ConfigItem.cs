/*
 * An ab.Formula built from an Analysis.Interpolation.hp, which it keeps as its source together
 * with a related member and a value.
 */
using System.Diagnostics;

namespace Validation
{
    internal class ConfigItem : ab.Formula
    {
        private readonly Analysis.Interpolation.hp source;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Domain.RelationMember member;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private double value;

        public ConfigItem(Analysis.Interpolation.hp interpolation)
            : base(interpolation.abai)
        {
            source = interpolation;
            // This runs after the base constructor, so 1.0 replaces any value the base assigned to
            // adqv.
            adqv = 1.0;
        }
    }
}

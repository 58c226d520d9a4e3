/*
 * Maps each measure kind to a unit name under a named selection. The static constructor builds two
 * shared lists, metric and imperial, once from every kind. The public constructor builds a
 * metric-based list under the custom name, and a private constructor copies another list's
 * dictionary.
 */
namespace Configuration3 {
    using WelmeBex.Resources.General;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;

    public partial class SelectionList {
        private const string CustomName = "Custom";
        private bool isModified;
        private readonly Dictionary<MeasureKind, string> names;
        private string name;
        private static readonly string title;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static readonly SelectionList metric;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static readonly SelectionList imperial;

        static SelectionList() {
            title = (string) App.Core.ResourceLookup.SelectionTitle();
            MeasureKind[] kinds = AllKinds();
            // Each shared list is built before its matching Initialize call, metric before
            // imperial, and both use the same kinds array.
            metric = new SelectionList(kinds, true, (string) App.Core.ResourceLookup.MetricText());
            MetricSelection.Initialize();
            imperial = new SelectionList(kinds, false, (string) App.Core.ResourceLookup.ImperialText());
            ImperialSelection.Initialize();
        }

        public SelectionList() : this(AllKinds(), true, (string) App.Core.ResourceLookup.CustomText())      {
        }

        private SelectionList(MeasureKind[] kinds, bool useMetric, string name = "Custom")      {
            this.name = name;
            // The extra slot is for the Other entry added after the loop. The kinds must be
            // distinct and must not include Other, because Dictionary.Add throws on a repeated
            // key.
            this.names = new Dictionary<MeasureKind, string>(kinds.Length + 1);
            if (useMetric)
            {
                foreach (MeasureKind kind in kinds)
                {
                    this.names.Add(kind, QuantityCatalog.Get(kind).MetricUnit.Name);
                }
                // Other holds the unit system's own name rather than a unit name; the imperial
                // branch does the same with ImperialName.
                this.names.Add(MeasureKind.Other, UnitSystem.MetricName);
            }
            else
            {
                foreach (MeasureKind kind in kinds)
                {
                    this.names.Add(kind, QuantityCatalog.Get(kind).ImperialUnit.Name);
                }
                this.names.Add(MeasureKind.Other, UnitSystem.ImperialName);
            }
        }

        private SelectionList(Dictionary<MeasureKind, string> source)      {
            this.name = (string) App.Core.ResourceLookup.CustomText();
            // Each pair is copied into a new dictionary, so later changes to the source do not
            // reach this list. The name is always the custom text, whatever the source was called.
            this.names = new Dictionary<MeasureKind, string>(source.Count);
            foreach (KeyValuePair<MeasureKind, string> pair in source)
            {
                this.names.Add(pair.Key, pair.Value);
            }
        }

        public override string ToString() => 
            this.name;
    }
}

/*
 * Base for diagnostic elements that are reported as passed or failed. Subclasses supply the name,
 * description, unit, limit text, support state and their own XML output. The base keeps the
 * description, the category and a category description chosen at construction. RangeCheck,
 * ComputedElement and LimitElement share Tolerance, so all their bound checks allow the same small
 * margin.
 */
using System.Xml;
using System.Globalization;
using App.Core;
using Configuration3;
using WelmeBex.Resources.General;

namespace Diagnostics
{
    /// <summary>
    /// A diagnostic element
    /// </summary>
    public abstract partial class DiagnosticElement
    {
        private static readonly int DecimalPlaces = 4;
        /// <summary>
        /// A value may lie this far outside a bound and still count as inside: with a maximum of 5,
        /// a value of 5.00000005 passes because 5.00000005 &lt;= 5 + 1e-07.
        /// </summary>
        internal static readonly double Tolerance = 1e-07;

        private readonly string categoryDescription;
        [System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
        private readonly string description;
        /// <summary>
        /// This field is protected and not readonly, so subclasses may change the category after
        /// construction, and categoryDescription is not updated when they do.
        /// </summary>
        protected DiagnosticCategory category;
        [System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
        private SelectionList selection;

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <returns>The name.</returns>
        protected abstract string GetName();

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <returns>The description.</returns>
        protected abstract string GetDescription();

        /// <summary>
        /// Gets the unit.
        /// </summary>
        /// <returns>The unit.</returns>
        protected abstract string GetUnit();

        /// <summary>
        /// Gets the limit text.
        /// </summary>
        /// <returns>The limit text.</returns>
        protected abstract string GetLimitText();

        /// <summary>
        /// Gets a value indicating whether this instance is supported.
        /// </summary>
        /// <returns><c>true</c> if supported; otherwise, <c>false</c>.</returns>
        protected abstract bool IsSupported();

        /// <summary>
        /// Writes the XML.
        /// </summary>
        /// <param name="writer">The writer.</param>
        /// <param name="culture">The culture.</param>
        public abstract void WriteXml(XmlWriter writer, CultureInfo culture);

        /// <summary>
        /// Initializes a new instance of the <see cref="DiagnosticElement"/> class.
        /// </summary>
        /// <param name="description">The description.</param>
        /// <param name="category">The category.</param>
        internal DiagnosticElement(string description, DiagnosticCategory category)
            : this(description, category, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DiagnosticElement"/> class.
        /// </summary>
        /// <param name="description">The description.</param>
        /// <param name="category">The category.</param>
        /// <param name="isManufacturerDefined">if set to <c>true</c> [is manufacturer defined].</param>
        internal DiagnosticElement(string description, DiagnosticCategory category, bool isManufacturerDefined)
        {
            this.description = description;
            this.category = category;

            // Manufacturer-defined elements always get the fixed manufacturer text whatever their
            // category, and all others get the text that DescribeCategory returns for the
            // category.
            if (isManufacturerDefined)
            {
                this.categoryDescription = Strings.ManufacturerDefinedText;
            }
            else
            {
                this.categoryDescription = DescribeCategory(category);
            }
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String"/> that represents this instance.</returns>
        public override string ToString()
        {
            // Fills the resource format with the name, the category value itself rather than
            // categoryDescription, and a passed or failed text chosen by HasPassed.
            return string.Format(
                (string)ResourceLookup.GetElementFormat(),
                this.Name,
                this.category,
                this.HasPassed ?
                    ResourceLookup.GetPassedText() :
                    ResourceLookup.GetFailedText());
        }
    }
}

/*
 * A selectable item made of a parameter id, a description and an additional description, all fixed
 * at construction.
 */
namespace Diagnostics
{
    /// <summary>
    /// A choice item
    /// </summary>
    public class ChoiceItem
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly ParameterId id;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly string description;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly string additionalDescription;
        /// <summary>
        /// Initializes a new instance of the <see cref="ChoiceItem"/> class.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="description">The description.</param>
        /// <param name="additionalDescription">The additional description.</param>
        public ChoiceItem(ParameterId id, string description, string additionalDescription)
        {
            // The id may be null, because ReportSection builds placeholder items with a null id,
            // an empty description and the not-available text as additional description.
            this.id = id;
            this.description = description;
            this.additionalDescription = additionalDescription;
        }
    }
}

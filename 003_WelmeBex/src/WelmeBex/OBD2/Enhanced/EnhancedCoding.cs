using WelmeBex.Enhanced.Common.Tables;

namespace WelmeBex.OBD2.Enhanced
{
    /// <summary>
    /// Describes and 'Enhanced' vehicle coding. This include Mode 22 'configuration data areas' and more.
    /// </summary>
    public abstract class EnhancedCoding
    {
        /// <summary>
        /// The properties below are auto properties, so these fields are not what they return.
        /// </summary>
        private readonly EnhancedModule module;
        private IEnhancedCodingSetting activeSetting;

        protected EnhancedCoding(EnhancedModule module)
        {
            Module = module;
        }

        public abstract string Id { get; }

        public abstract string Name { get; }

        public abstract string Description { get; }

        /// <summary>
        /// Category for the coding option. DTC changes will be in category 'DTC'
        /// </summary>
        public abstract string Category { get; }

        /// <summary>
        /// The coding options available
        /// </summary>
        public abstract IEnhancedCodingSetting[] Settings { get; }

        public EnhancedModule Module { get; }

        /// <summary>
        /// The active setting when reading
        /// </summary>
        /// <value>The active setting.</value>
        public IEnhancedCodingSetting ActiveSetting { get; internal set; }
    }
}

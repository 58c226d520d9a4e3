using System.Collections.Generic;

namespace WelmeBex.OBD2.Enhanced
{
    public class ModuleNetworkScanResults
    {
        /// <summary>
        /// The public properties have their own auto storage and do not use these fields.
        /// </summary>
        private IList<EnhancedModule> affectedModules;
        private int numberOfModulesScanned;
        private int numberOfModulesFound;
        private bool scanPerformed;

        /// <summary>
        /// The modules that were added by the new scan
        /// </summary>
        /// <value>The affected modules.</value>
        public IList<EnhancedModule> AffectedModules { get; internal set; }

        /// <summary>
        /// The number of modules that were found to scan
        /// </summary>
        /// <value>The number modules found.</value>
        public int NumberOfModulesScanned { get; internal set; }

        /// <summary>
        /// The number of modules that were responding to the scan
        /// </summary>
        /// <value>The number of modules responding.</value>
        public int NumberOfModulesFound { get; internal set; }

        /// <summary>
        /// Denotes whether a scan was performed during the module selection process
        /// </summary>
        /// <value>
        /// <c>true</c> if [scan was performed]; otherwise, <c>false</c>.
        /// </value>
        public bool ScanPerformed { get; internal set; }
    }
}

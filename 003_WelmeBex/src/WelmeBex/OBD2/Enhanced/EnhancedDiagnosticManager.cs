using System;
using System.Collections.Generic;
using System.Data.Common;
using WelmeBex.OBD2.Interfaces;
using WelmeBex.OBD2.Logging;
using WelmeBex.OBD2.Parameters;
using WelmeBex.Resources;
using WelmeBex.Enhanced.Common;
using WelmeBex.Enhanced.Common.Tables;
using WelmeBex.Utilities;

namespace WelmeBex.OBD2.Enhanced
{
    public class EnhancedDiagnosticManager : IEnhancedDiagnosticManager
    {
        /// <summary>
        /// A file name only; presumably joined with diagnosticDataRootPath.
        /// </summary>
        private static readonly string ManifestFileName = "welmebex_enhanced_diagnostic_service_manifest.xml";
        /// <summary>
        /// Names are capitalised once at type load and compared with the provider manufacturer
        /// names.
        /// </summary>
        private static readonly string FordManufacturerName = Format.Capitalize(WelmeBex.Enhanced.Common.Manufacturers.Ford);
        private static readonly string MazdaManufacturerName = Format.Capitalize(WelmeBex.Enhanced.Common.Manufacturers.Mazda);
        private static readonly string ToyotaManufacturerName = Format.Capitalize(WelmeBex.Enhanced.Common.Manufacturers.Toyota);
        private static readonly string NissanManufacturerName = Format.Capitalize(WelmeBex.Enhanced.Common.Manufacturers.Nissan);
        private static readonly string FcaManufacturerName = Format.Capitalize(WelmeBex.Enhanced.Common.Manufacturers.FCA);
        private static readonly string MitsubishiManufacturerName = Format.Capitalize(WelmeBex.Enhanced.Common.Manufacturers.Mitsubishi);
        private EnhancedDiagnosticProvider[] providers;
        private readonly string diagnosticDataRootPath;
        private readonly IEnhancedDiagnosticLicenseVerifier licenseVerifier;
        private Dictionary<PIDType, GroupedPlaceholderPIDLoaders> groupedPidLoaders;
        private readonly Action<PromptUserForApprovalData> promptUserForApprovalResponder;
        private readonly MessageLog messageLog;
        /// <summary>
        /// Guards the providers array and its loading across threads.
        /// </summary>
        private readonly object providerSyncLock = new object();
        private EnhancedDiagnostic diagnostic;
        private bool subscribedToVehicleDeletedFromDatabaseEvent;

        /// <summary>
        /// Gets the current enhanced diagnostic. This can be null if the vehicle isn't set.
        /// </summary>
        /// <value>The diagnostic.</value>
        public EnhancedDiagnostic Diagnostic
        {
            get;
            private set;
        }

        /// <summary>
        /// Collects PID loaders per PID type so placeholder PIDs can be resolved through the owning
        /// manager.
        /// </summary>
        private class GroupedPlaceholderPIDLoaders
        {
            private readonly EnhancedDiagnosticManager diagnosticManager;
            private readonly PIDType pidType;
            private readonly List<PID.Loader> pidLoaders = new List<PID.Loader>();
        }
    }
}

/*
 * Loads licensed diagnostic providers from a vehicle database, loads a diagnostic for one vehicle
 * and its modules, and closes it.
 */
using System.Collections.Generic;

namespace WelmeBex.OBD2.Enhanced
{
    public interface IEnhancedDiagnosticManager
    {
        EnhancedDiagnostic Diagnostic { get; }
        bool CloseDiagnostic();
        void LoadDiagnostic(int year, string make, string model, string submodel, IList<IVehicleEnhancedModule> modules);
        void LoadLicensedDiagnosticProviders(IVehicleDatabaseProxy vehicleProxy);
    }
}

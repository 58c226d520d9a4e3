using System.Collections.Generic;


namespace WelmeBex.OBD2.Parameters
{    
    /// <summary>
    /// Manifold pressure derived from other readings, using a gas constant and a molecular mass.
    /// </summary>
    public class IntakeManifoldPressureCalculatedPID : CalculatedPID
    {
        private static readonly double R;
        private static readonly double MolecularMass;

        /// <summary>
        /// Holds the latest values per PID; access goes through syncLock because responses can
        /// arrive from other threads.
        /// </summary>
        private Dictionary<PID, double> responseTable;
        private readonly object syncLock;
    }
}

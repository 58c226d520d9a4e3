using System.Collections.Generic;
using WelmeBex.OBD2.Interfaces;
using WelmeBex.OBD2.Parameters.Parser;
using WelmeBex.OBD2.Parameters.Responses;


namespace WelmeBex.OBD2.Parameters
{
    /// <summary>
    /// Mass airflow derived from other readings, using a gas constant and a molar mass of air.
    /// </summary>
    public class MassAirflowRateCalculatedPID : CalculatedPID
    {
        private static readonly double R;
        private static readonly double MolecularMass;

        /// <summary>
        /// Latest value for each input PID; guard every read and write with syncLock.
        /// </summary>
        private Dictionary<PID, double> responseTable;
        private readonly object syncLock;
    }
}

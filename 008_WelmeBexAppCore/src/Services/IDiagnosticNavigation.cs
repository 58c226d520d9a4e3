using System.Collections.Generic;
using System.Threading.Tasks;
using WelmeBex.Mvvm.Core.Primitives;

namespace WelmeBex.AppCore.Services
{
    /// <summary>
    /// A service that provides diagnostic navigation methods.
    /// </summary>
    public interface IDiagnosticNavigation
    {
        /// <summary>
        /// Goes to the trouble code results page.
        /// </summary>
        Task OpenTestResults(string title, List<DiagnosticTestResultRowGroup> groupedRows);

        /// <summary>
        /// Goes to the PID results page.
        /// </summary>
        /// <param name="rows">The PID rows to show.</param>
        Task OpenPIDResults(List<PIDNameValueRow> rows);
    }
}

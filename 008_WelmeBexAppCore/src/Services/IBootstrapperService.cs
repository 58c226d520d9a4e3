using System;
using System.Threading.Tasks;

namespace WelmeBex.AppCore.Services
{
    /// <summary>
    /// Performs initialization of services and/or dependency injection.
    /// </summary>
    public interface IBootstrapperService
    {
        /// <summary>
        /// Specifies whether the bootstrapper has completed its initialization process.
        /// </summary>
        bool IsInitialized { get; }
        /// <summary>
        /// True while InitializeAsync is running; a caller can use it to avoid starting a
        /// second initialization.
        /// </summary>
        bool IsInitializing { get; }

        /// <summary>
        /// Asynchronously initializes the bootstrapper.
        /// </summary>
        /// <returns>The bootstrap results.</returns>
        Task<TimeSpan> InitializeAsync(CancellationToken cancellationToken);
    }
}

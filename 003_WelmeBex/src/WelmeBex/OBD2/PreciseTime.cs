using System;

namespace WelmeBex.OBD2
{
    /// <summary>
    /// Provides extremely precise timing, no matter how many
    /// places it is referenced from it will still be the same.
    /// </summary>
    public class PreciseTime
    {
        /// <summary>
        /// One shared instance backs UtcNow, so every caller reads the same base time and offset.
        /// </summary>
        private static readonly PreciseTime Instance = new();
        private readonly double syncSeconds;
        private DateTimeOffset baseTime;

        #region Constructors

        #endregion

        #region Public Methods

        /// <summary>
        /// Base time shifted by the sync offset in seconds, e.g. a base of 12:00:00 with
        /// syncSeconds 2.5 gives 12:00:02.5 UTC.
        /// </summary>
        public static DateTime UtcNow => Instance.baseTime.UtcDateTime.AddSeconds(Instance.syncSeconds);

        #endregion

        #region Operators

        #endregion
    }
}

namespace WelmeBex.OBD2
{
    /// <summary>
    /// Specifies the features that may be supported by an OBD2 Bluetooth adapter.
    /// </summary>
    [NineRays.Obfuscator.Obfuscate]
    public enum AdapterFeature
    {
        /// <summary>
        /// The adapter supports Mode02, "Show freeze-frame data for the most recent occurrence of a specific emission fault".
        /// </summary>
        Mode02,

        /// <summary>
        /// The adapter supports Mode03, "Show emission-related Diagnostic Trouble Codes".
        /// </summary>
        Mode03,

        /// <summary>
        /// The adapter supports Mode04, "Clear emission-related diagnostic information".
        /// </summary>
        Mode04,

        /// <summary>
        /// The adapter supports Mode05, "Request oxygen sensor monitoring test results for continuous and non-continuous monitored systems".
        /// </summary>
        Mode05,

        /// <summary>
        /// The adapter supports Mode06, "Request on-board monitoring test results for continuous and non-continuous monitored systems".
        /// </summary>
        Mode06,

        /// <summary>
        /// The adapter supports Mode07, "Request emission-related Diagnostic Trouble Codes detected during current or last completed driving cycle".
        /// </summary>
        Mode07,

        /// <summary>
        /// The adapter supports Mode08, "Request control of on-board component/system".
        /// </summary>
        Mode08,

        /// <summary>
        /// The adapter supports Mode0A, "Request permanent Diagnostic Trouble Codes".
        /// </summary>
        Mode0A,

        /// <summary>
        /// The adapter supports enhanced data modes.
        /// </summary>
        EnhancedModes
    }
}

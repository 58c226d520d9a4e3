namespace WelmeBex.OBD2
{
    /// <summary>
    /// Represents the values for any or all of two fuel systems indicating the feedback status of the closed loop fuel control.
    /// </summary>
    [NineRays.Obfuscator.Obfuscate]
    public enum FuelSystemStatus
    {
        /// <summary>
        /// Corresponding fuel system is not available.
        /// </summary>
        Unknown = 0x00,   

        /// <summary>
        /// Open loop, has not yet satisfied conditions to go closed loop,Open loop due to insufficient engine temperature.
        /// </summary>
        OpenLoopInSufficientEngineTemp = 0x01,  

        /// <summary>
        /// Closed loop, using oxygen sensor(s) as feedback for fuel control.
        /// </summary>
        ClosedLoopNormalSensorFeedback = 0x02,      

        /// <summary>
        /// Open loop due to engine load OR fuel cut due to deceleration.
        /// </summary>
        OpenLoopDueToEngineLoad = 0x04,  

        /// <summary>
        /// Open loop due to system failure.
        /// </summary>
        OpenLoopDueToSystemFailure = 0x08,  

        /// <summary>
        /// Closed loop, using at least one oxygen sensor but there is a fault in the feedback system.
        /// </summary>
        ClosedLoopWithSystemFeedbackFault = 0x10
    }
}

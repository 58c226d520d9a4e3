namespace WelmeBex.OBD2
{
    /// <summary>
    /// Specifies the Power Take Off status.
    /// </summary>
    [NineRays.Obfuscator.Obfuscate]
    public enum AuxiliaryInputStatus
    {
        /// <summary>
        /// The Power Take Off is off.
        /// </summary>
        PTOOff,

        /// <summary>
        /// The Power Take Off is on.
        /// </summary>
        PTOOn
    }
}

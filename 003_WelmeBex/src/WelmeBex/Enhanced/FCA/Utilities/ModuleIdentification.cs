using WelmeBex.Enhanced.FCA.Tables;
using System;

namespace WelmeBex.Enhanced.FCA.Utilities
{
    /// <summary>
    /// Represents identification for ECU; identifies ECU type and its version via single ECU type
    /// identifying variable and single version identification
    /// </summary>
    internal class ModuleIdentification
    {
        /// <summary>
        /// Tells whether this identification is set
        /// </summary>
        internal bool IsSet { get; }

        /// <summary>
        /// Tells whether module identification error was reported
        /// </summary>
        internal bool IsNotAvailable { get; set; }

        /// <summary>
        /// Tells whether this instance was instantiated by an API caller
        /// </summary>
        internal bool WasQueried { get; }

        /// <summary>
        /// Tells whether this identification has variant set
        /// </summary>
        internal bool HasVariant { get; }

        /// <summary>
        /// Tells whether this identification has ISO code set
        /// </summary>
        internal bool HasISOCode { get; }

        /// <summary>
        /// <para>Represents key in horizontal key-value relation for ability to select document(s) targeting with
        /// exactly identification specified by this and <see cref="Version"/> values</para>
        /// <para>Acts similarly as variant in PCMFAULTXX (XX - variant) - module type/class</para>
        /// </summary>
        internal int? Variant { get; set; }

        /// <summary>
        /// <para> Represents value of key in horizontal key-value relation for ability to select document(s) targeting with
        /// exactly identification specified by this and <see cref="Variant"/> values</para>
        /// Acts similarly as version in PCMFAULTXX (XX - variant) - module version
        /// </summary>
        internal int Version { get; set; }

        /// <summary>
        /// ISO TP code represented as array of bytes
        /// </summary>
        internal byte[] ISOCode { get; set; }

        /// <summary>
        /// <para>Combined ISO TP code (within one ulong value) to reduce memory requirements for comparisons as
        /// such must be done on vehicle-ecu level</para>
        /// </summary>
        internal ulong ISOCodeCombined { get; private set; }
    }
}

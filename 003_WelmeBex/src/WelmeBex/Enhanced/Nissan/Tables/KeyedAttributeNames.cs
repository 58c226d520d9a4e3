/*
 * Lists the Nissan table attribute names twice: as private static readonly string fields and as
 * members of the nested Key enum, with the fields carrying the same names, without a prefix, in
 * the same order. Key is numbered implicitly by position, from Document = 0 to VehicleOption = 53,
 * so a member inserted before the end renumbers every member after it.
 */
using SQLite;

#pragma warning disable CS1591

namespace WelmeBex.Enhanced.Nissan.Tables
{
    /// <summary>
    /// KeyedAttributeNames constants enum and declarations.
    /// </summary>
    internal class KeyedAttributeNames
    {
        /// <summary>
        /// Each field shares its name with a Key member without conflict, because the members are
        /// reached only as Key.Document and the like; within this class a plain Document means this
        /// field.
        /// </summary>
        private static readonly string Document;
        private static readonly string Id;
        private static readonly string Name;
        private static readonly string RelativePath;
        private static readonly string DTC;
        private static readonly string DocumentId;
        private static readonly string Code;
        private static readonly string FailureCodes;
        private static readonly string DescriptionId;
        private static readonly string DTCDescription;
        private static readonly string Description;
        private static readonly string ModuleMetaData;
        private static readonly string Parameter;
        private static readonly string ParameterMetaDataId;
        private static readonly string Mode;
        private static readonly string Address;
        private static readonly string BytePosition;
        private static readonly string BitOffset;
        private static readonly string SizeUnknown;
        private static readonly string Size;
        private static readonly string Mask;
        private static readonly string Signed;
        private static readonly string IsLittleEndian;
        private static readonly string ScaleFactor;
        private static readonly string Offset;
        private static readonly string UnitType;
        private static readonly string DataType;
        private static readonly string UniqueId;
        private static readonly string ParameterMetaData;
        private static readonly string ParameterState;
        private static readonly string ParameterId;
        private static readonly string Value;
        private static readonly string ValueType;
        private static readonly string ParameterStateDisplayId;
        private static readonly string ParameterStateDisplay;
        private static readonly string Display;
        private static readonly string Vehicle;
        private static readonly string Year;
        private static readonly string MakeId;
        private static readonly string ModelId;
        private static readonly string OptionId;
        private static readonly string VehicleMake;
        private static readonly string VehicleModel;
        private static readonly string Module;
        private static readonly string ToolToEcuAddress;
        private static readonly string EcuToToolAddress;
        private static readonly string HardwareProtocol;
        private static readonly string ModuleMetaDataId;
        private static readonly string VehicleModule;
        private static readonly string VehicleId;
        private static readonly string ModuleId;
        private static readonly string ApplicationProtocol;
        private static readonly string DiagnosticIdentificationCodes;
        private static readonly string VehicleOption;

        /// <summary>
        /// Underlying type is int, and default(Key) is Document, at 0, so an unset Key reads as
        /// Document.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false)]        
        internal enum Key
        {
            Document,
            Id,
            Name,
            RelativePath,
            DTC,
            DocumentId,
            Code,
            /// <summary>
            /// FailureCodes, at 7, is plural here, and text naming it must match this exact
            /// spelling to parse.
            /// </summary>
            FailureCodes,
            DescriptionId,
            DTCDescription,
            Description,
            ModuleMetaData,
            Parameter,
            ParameterMetaDataId,
            Mode,
            Address,
            BytePosition,
            BitOffset,
            /// <summary>
            /// SizeUnknown (18) and Size (19) are separate adjacent members. Putting a member
            /// between them would raise Size and everything after it by one.
            /// </summary>
            SizeUnknown,
            Size,
            Mask,
            Signed,
            IsLittleEndian,
            ScaleFactor,
            Offset,
            UnitType,
            DataType,
            UniqueId,
            ParameterMetaData,
            ParameterState,
            ParameterId,
            /// <summary>
            /// Value is 31 and ValueType 32, so casting 32 back to Key yields ValueType.
            /// </summary>
            Value,
            ValueType,
            ParameterStateDisplayId,
            ParameterStateDisplay,
            Display,
            Vehicle,
            Year,
            MakeId,
            ModelId,
            OptionId,
            VehicleMake,
            VehicleModel,
            /// <summary>
            /// Key.Module, at 43, lives inside Key, so it never clashes with a type named Module;
            /// in this class a plain Module reaches the string field.
            /// </summary>
            Module,
            ToolToEcuAddress,
            EcuToToolAddress,
            HardwareProtocol,
            ModuleMetaDataId,
            VehicleModule,
            VehicleId,
            ModuleId,
            ApplicationProtocol,
            DiagnosticIdentificationCodes,
            /// <summary>
            /// Last member, at 53. Appending after it gives 54 and keeps all earlier values.
            /// </summary>
            VehicleOption
        }
    }
}

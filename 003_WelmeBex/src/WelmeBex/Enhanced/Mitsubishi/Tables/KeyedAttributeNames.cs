/*
 * Lists the Mitsubishi table attribute names twice: as private static readonly string fields, each
 * with a leading underscore, and as members of the nested Key enum in the same order. Key's values
 * come from position alone, from DataDocumentModule = 0 through VehicleOption = 59, so inserting
 * or reordering members renumbers those that follow.
 */
using SQLite;

#pragma warning disable CS1591

namespace WelmeBex.Enhanced.Mitsubishi.Tables
{
    /// <summary>
    /// KeyedAttributeNames constants enum and declarations.
    /// </summary>
    internal class KeyedAttributeNames
    {
        /// <summary>
        /// Being static readonly, these fields can be assigned only by an initializer or a static
        /// constructor of this class. Their names are the Key names with an underscore prefix,
        /// _Identifer included.
        /// </summary>
        private static readonly string _DataDocumentModule;
        private static readonly string _Id;
        private static readonly string _DataDocumentId;
        private static readonly string _Identifer;
        private static readonly string _ToolToEcuAddress;
        private static readonly string _EcuToToolAddress;
        private static readonly string _DTC;
        private static readonly string _Years;
        private static readonly string _Type;
        private static readonly string _Code;
        private static readonly string _FailureCode;
        private static readonly string _DescriptionId;
        private static readonly string _DTCDescription;
        private static readonly string _Description;
        private static readonly string _DataDocument;
        private static readonly string _Name;
        private static readonly string _HardwareProtocol;
        private static readonly string _EnhancedApplicationProtocol;
        private static readonly string _BaudRate;
        private static readonly string _Bus;
        private static readonly string _HasMultipleSKeys;
        private static readonly string _ModuleMetaData;
        private static readonly string _Parameter;
        private static readonly string _DocumentId;
        private static readonly string _ParameterMetaDataId;
        private static readonly string _SKey;
        private static readonly string _DiagVersion;
        private static readonly string _Mode;
        private static readonly string _Address;
        private static readonly string _BytePosition;
        private static readonly string _BitPosition;
        private static readonly string _SizeUnknown;
        private static readonly string _Size;
        private static readonly string _Mask;
        private static readonly string _IsLittleEndian;
        private static readonly string _ScaleFactor;
        private static readonly string _Offset;
        private static readonly string _UnitType;
        private static readonly string _ParameterType;
        private static readonly string _DataType;
        private static readonly string _UniqueId;
        private static readonly string _ParameterMetaData;
        private static readonly string _ParameterState;
        private static readonly string _ParameterId;
        private static readonly string _LowValue;
        private static readonly string _HighValue;
        private static readonly string _ParameterStateDisplayId;
        private static readonly string _ParameterStateDisplay;
        private static readonly string _Display;
        private static readonly string _Vehicle;
        private static readonly string _Year;
        private static readonly string _ModelId;
        private static readonly string _OptionId;
        private static readonly string _VehicleDataDocument;
        private static readonly string _VehicleId;
        private static readonly string _VehicleFeature;
        private static readonly string _DtcType;
        private static readonly string _ModuleMetaDataId;
        private static readonly string _VehicleModel;
        private static readonly string _VehicleOption;

        /// <summary>
        /// Underlying type is int, and default(Key) is DataDocumentModule, the member at 0.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false)]        
        internal enum Key
        {
            DataDocumentModule,
            Id,
            DataDocumentId,
            /// <summary>
            /// Identifer is 3 and must be matched with exactly this spelling, since Enum.Parse and
            /// ToString work from the declared name.
            /// </summary>
            Identifer,
            ToolToEcuAddress,
            EcuToToolAddress,
            DTC,
            Years,
            Type,
            Code,
            FailureCode,
            DescriptionId,
            DTCDescription,
            Description,
            DataDocument,
            Name,
            HardwareProtocol,
            EnhancedApplicationProtocol,
            BaudRate,
            Bus,
            HasMultipleSKeys,
            ModuleMetaData,
            Parameter,
            DocumentId,
            ParameterMetaDataId,
            SKey,
            DiagVersion,
            Mode,
            Address,
            BytePosition,
            BitPosition,
            /// <summary>
            /// SizeUnknown (31) and Size (32) are adjacent members. Putting a member between them
            /// would raise Size and every member after it by one.
            /// </summary>
            SizeUnknown,
            Size,
            Mask,
            IsLittleEndian,
            ScaleFactor,
            /// <summary>
            /// Offset is 36. Enum.ToString on Key.Offset gives "Offset", so renaming a member
            /// changes any text produced from it.
            /// </summary>
            Offset,
            UnitType,
            ParameterType,
            DataType,
            UniqueId,
            ParameterMetaData,
            ParameterState,
            ParameterId,
            /// <summary>
            /// LowValue is 44 and HighValue 45, so swapping these two lines swaps their numbers.
            /// </summary>
            LowValue,
            HighValue,
            ParameterStateDisplayId,
            ParameterStateDisplay,
            Display,
            Vehicle,
            Year,
            ModelId,
            OptionId,
            VehicleDataDocument,
            VehicleId,
            VehicleFeature,
            DtcType,
            ModuleMetaDataId,
            VehicleModel,
            /// <summary>
            /// Last member, at 59. Appending after it gives 60 and keeps all earlier values.
            /// </summary>
            VehicleOption
        }
    }
}

/*
 * Keeps two parallel lists of the FCA table attribute names: private static readonly string
 * fields, each named with a leading underscore, and the members of the nested Key enum, listed in
 * the same order. Key has no explicit values, so the compiler numbers its members by position,
 * from DDTDocument = 0 up to VehicleOption = 80. Because a member's value is its position,
 * inserting or moving a member changes the value of every member after it, while appending at the
 * end leaves existing values as they are.
 */
using SQLite;

#pragma warning disable CS1591

namespace WelmeBex.Enhanced.FCA.Tables
{
    /// <summary>
    /// KeyedAttributeNames constants enum and declarations.
    /// </summary>
    internal class KeyedAttributeNames
    {
        /// <summary>
        /// These fields match the Key members name for name, with an underscore added. Being static
        /// readonly, they can be given a value only by a field initializer or a static constructor
        /// of this class.
        /// </summary>
        private static readonly string _DDTDocument;
        private static readonly string _Id;
        private static readonly string _Name;
        private static readonly string _ModelYearRelease;
        private static readonly string _Protocol;
        private static readonly string _EcuAcronymId;
        private static readonly string _Variant;
        private static readonly string _DiagnosticVersion;
        private static readonly string _ISOCode;
        private static readonly string _MinorVersion;
        private static readonly string _DDTDocumentBus;
        private static readonly string _DDTDocumentId;
        private static readonly string _BaudRate;
        private static readonly string _Bus;
        private static readonly string _ToolToEcuAddress;
        private static readonly string _EcuToToolAddress;
        private static readonly string _DDTDTC;
        private static readonly string _DTCId;
        private static readonly string _DDTParameter;
        private static readonly string _ParameterId;
        private static readonly string _DTC;
        private static readonly string _Code;
        private static readonly string _FailureCode;
        private static readonly string _DescriptionId;
        private static readonly string _FailureDescriptionId;
        private static readonly string _DTCDescription;
        private static readonly string _Description;
        private static readonly string _DTCFailureDescription;
        private static readonly string _IdenticalConversion;
        private static readonly string _ConversionType;
        private static readonly string _J1962Pinout;
        private static readonly string _BodyStyle;
        private static readonly string _YearStart;
        private static readonly string _YearEnd;
        private static readonly string _Configuration;
        private static readonly string _Pins;
        private static readonly string _LinearConversion;
        private static readonly string _ConverterId;
        private static readonly string _ScaleFactor;
        private static readonly string _Offset;
        private static readonly string _Signed;
        private static readonly string _UnitType;
        private static readonly string _RawMin;
        private static readonly string _RawMax;
        private static readonly string _LinearConversionMetaDataId;
        private static readonly string _LinearConversionMetaData;
        private static readonly string _DisplayName;
        private static readonly string _Module;
        private static readonly string _Year;
        private static readonly string _LegislatedHardwareProtocol;
        private static readonly string _EnhancedHardwareProtocol;
        private static readonly string _EnhancedApplicationProtocol;
        private static readonly string _ModuleMetaDataId;
        private static readonly string _ModuleMetaData;
        private static readonly string _Parameter;
        private static readonly string _Mode;
        private static readonly string _Address;
        private static readonly string _BytePosition;
        private static readonly string _BitOffset;
        private static readonly string _Size;
        private static readonly string _Mask;
        private static readonly string _UniqueId;
        private static readonly string _ParameterMetaDataId;
        private static readonly string _ParameterCategoryId;
        private static readonly string _ParameterCategory;
        private static readonly string _EcuAcronym;
        private static readonly string _ParameterMetaData;
        private static readonly string _TableConversionState;
        private static readonly string _TableConversionId;
        private static readonly string _TableConversionStateMetaDataId;
        private static readonly string _Min;
        private static readonly string _Max;
        private static readonly string _TableConversionStateMetaData;
        private static readonly string _Vehicle;
        private static readonly string _MakeId;
        private static readonly string _ModelId;
        private static readonly string _OptionId;
        private static readonly string _VehicleDDTDocument;
        private static readonly string _VehicleMake;
        private static readonly string _VehicleModel;
        private static readonly string _VehicleOption;

        /// <summary>
        /// Key's underlying type is int and DDTDocument holds 0, so default(Key) is DDTDocument. A
        /// Key field that was never set therefore reads as DDTDocument rather than as no key.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false)]        
        internal enum Key
        {
            DDTDocument,
            /// <summary>
            /// Id is 1. The compiler rejects a second member with the same name, so a name that
            /// several tables have, such as Id, appears only once in Key.
            /// </summary>
            Id,
            Name,
            ModelYearRelease,
            Protocol,
            EcuAcronymId,
            Variant,
            DiagnosticVersion,
            ISOCode,
            MinorVersion,
            /// <summary>
            /// DDTDocumentBus is 10 and DDTDocumentId is 11, so swapping these two lines would also
            /// swap their numeric values.
            /// </summary>
            DDTDocumentBus,
            DDTDocumentId,
            BaudRate,
            Bus,
            ToolToEcuAddress,
            EcuToToolAddress,
            /// <summary>
            /// DDTDTC is 16, DTCId 17, DDTParameter 18 and ParameterId 19. Casting the int 19 back
            /// to Key yields ParameterId, while casting a number outside 0 to 80 yields a Key that
            /// matches no member, and no exception is thrown.
            /// </summary>
            DDTDTC,
            DTCId,
            DDTParameter,
            ParameterId,
            DTC,
            Code,
            FailureCode,
            DescriptionId,
            FailureDescriptionId,
            DTCDescription,
            Description,
            DTCFailureDescription,
            IdenticalConversion,
            ConversionType,
            J1962Pinout,
            BodyStyle,
            YearStart,
            YearEnd,
            Configuration,
            Pins,
            LinearConversion,
            /// <summary>
            /// ConverterId is 37, followed by ScaleFactor 38, Offset 39 and so on. Enum.ToString
            /// returns the member name, for example "ScaleFactor" for 38, so renaming a member
            /// changes any text produced from it.
            /// </summary>
            ConverterId,
            ScaleFactor,
            Offset,
            Signed,
            UnitType,
            RawMin,
            RawMax,
            LinearConversionMetaDataId,
            LinearConversionMetaData,
            DisplayName,
            /// <summary>
            /// Key.Module, at 47, is reached only through Key, so it does not collide with the
            /// Tables.Module type that the module map uses. The matching field is spelled _Module.
            /// </summary>
            Module,
            Year,
            LegislatedHardwareProtocol,
            EnhancedHardwareProtocol,
            EnhancedApplicationProtocol,
            ModuleMetaDataId,
            ModuleMetaData,
            Parameter,
            Mode,
            Address,
            BytePosition,
            BitOffset,
            Size,
            Mask,
            UniqueId,
            ParameterMetaDataId,
            ParameterCategoryId,
            ParameterCategory,
            EcuAcronym,
            ParameterMetaData,
            TableConversionState,
            TableConversionId,
            TableConversionStateMetaDataId,
            /// <summary>
            /// Min is 70 and Max 71, one member each, with each name held once in Key.
            /// </summary>
            Min,
            Max,
            TableConversionStateMetaData,
            Vehicle,
            MakeId,
            ModelId,
            OptionId,
            VehicleDDTDocument,
            VehicleMake,
            VehicleModel,
            /// <summary>
            /// VehicleOption is the last member, at 80. A new name appended after it takes 81 and
            /// leaves all earlier values unchanged.
            /// </summary>
            VehicleOption
        }
    }
}

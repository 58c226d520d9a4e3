/*
 * Lists the Ford table attribute names twice: as private static readonly string fields and as
 * members of the nested Key enum, with the fields carrying the same names, without a prefix, in
 * the same order. Key has no explicit values, so its members are numbered by position from
 * DTCDescription = 0 to MazdaDTCMetadata = 113. The blank lines inside Key group members visually
 * but do not reset or skip numbers. Inserting a member anywhere but the end moves the value of
 * every later member.
 */
using SQLite;

#pragma warning disable CS1591

namespace WelmeBex.Enhanced.Ford.Tables
{
    /// <summary>
    /// KeyedAttributeNames constants enum and declarations.
    /// </summary>
    internal class KeyedAttributeNames
    {
        /// <summary>
        /// Like the Nissan class, and unlike the FCA and Mitsubishi ones, these fields have no
        /// underscore, so each shares its name with a Key member. That causes no conflict, because
        /// Key members are reached only as Key.Id and the like, while inside this class a plain Id
        /// refers to the field.
        /// </summary>
        private static readonly string DTCDescription;
        private static readonly string Id;
        private static readonly string Description;
        private static readonly string Converter;
        private static readonly string UnitType;
        private static readonly string ConverterId;
        private static readonly string Offset;
        private static readonly string Multiplier;
        private static readonly string Divisor;
        private static readonly string FromValue;
        private static readonly string ToValue;
        /// <summary>
        /// Inside this class the simple name ConverterFlags binds to this string field, which hides
        /// the ConverterFlags enum declared in the same namespace. Code placed here that needs the
        /// enum must write its full name, WelmeBex.Enhanced.Ford.Tables.ConverterFlags.
        /// </summary>
        private static readonly string ConverterFlags;
        private static readonly string UnitMultiplier;
        private static readonly string StateLow;
        private static readonly string StateHigh;
        private static readonly string Display;
        private static readonly string DTC;
        private static readonly string VehicleBuildId;
        private static readonly string Code;
        private static readonly string ModuleName;
        private static readonly string DescriptionId;
        private static readonly string HelpTextId;
        private static readonly string IsFromGMRDB;
        private static readonly string DTCHelp;
        private static readonly string HelpText;
        private static readonly string Module;
        private static readonly string Protocol;
        private static readonly string Address;
        private static readonly string Name;
        private static readonly string ModuleMetaData;
        private static readonly string Parameter;
        private static readonly string ParameterMetaDataId;
        private static readonly string Mask;
        private static readonly string Size;
        private static readonly string Shift;
        private static readonly string Signed;
        private static readonly string UniqueId;
        private static readonly string ParameterMetaData;
        private static readonly string VehicleAlias;
        private static readonly string Year;
        private static readonly string Make;
        private static readonly string Model;
        private static readonly string AliasMake;
        private static readonly string AliasModel;
        private static readonly string VehicleBuild;
        private static readonly string Type;
        private static readonly string SubType;
        private static readonly string Source;
        private static readonly string DTCMdx;
        private static readonly string MdxDocumentId;
        private static readonly string MdxDocumentParameter;
        private static readonly string ParameterMdxId;
        private static readonly string AssemblyPartNumbers;
        private static readonly string VehicleModuleMdxId;
        private static readonly string VehicleModuleMdxDocument;
        private static readonly string VehicleModuleMdx;
        private static readonly string VehicleBuildMdxId;
        private static readonly string PhysicalAddress;
        private static readonly string DataRate;
        private static readonly string ConnectorPins;
        private static readonly string IsCanFDSupported;
        private static readonly string ModuleNameMetaDataId;
        private static readonly string ModuleDescriptionMetaDataId;
        private static readonly string MdxDocument;
        private static readonly string ResponseAddress;
        private static readonly string AddressSize;
        private static readonly string ConnectorType;
        private static readonly string Circuitry;
        private static readonly string ModelKey;
        private static readonly string VehicleBuildMdx;
        private static readonly string ParameterMdxMetaData;
        private static readonly string ParameterMdx;
        private static readonly string Mode;
        private static readonly string LeastSignificantBit;
        private static readonly string MostSignificantBit;
        private static readonly string ResponseSize;
        private static readonly string SessionIds;
        private static readonly string ConversionType;
        private static readonly string ParameterNameMetaDataId;
        private static readonly string ParameterCategoryMetaDataId;
        private static readonly string NumericConverterMdx;
        private static readonly string DataType;
        private static readonly string EnumConverterStateMdx;
        private static readonly string EnumConverterId;
        private static readonly string Value;
        private static readonly string EnumConversionStateMdxMetaDataId;
        private static readonly string EnumConversionStateMdxMetaData;
        private static readonly string DisplayName;
        private static readonly string DTCDescriptionMdx;
        private static readonly string ModuleMdxMetaData;
        private static readonly string Min;
        private static readonly string Max;
        private static readonly string MazdaBitmapConverter;
        private static readonly string OffDescription;
        private static readonly string OnDescription;
        private static readonly string MazdaEnumConverterState;
        private static readonly string MazdaEnumConverterStateMetaDataId;
        private static readonly string MazdaEnumConverterStateMetaData;
        private static readonly string MazdaNumericConverter;
        private static readonly string ScaleFactor;
        private static readonly string MazdaParameter;
        private static readonly string NumberOfConversionBytes;
        private static readonly string ByteIndex;
        private static readonly string ParameterDescriptionMetaDataId;
        private static readonly string MazdaParameterMetaData;
        private static readonly string MazdaVehicleParameter;
        private static readonly string ModuleId;
        private static readonly string ParameterId;
        private static readonly string Feature;
        private static readonly string FeatureCategory;
        private static readonly string MazdaDTC;
        private static readonly string FailureTypeByte;
        private static readonly string ConditionId;
        private static readonly string MazdaDTCMetadata;

        /// <summary>
        /// Key's underlying type is int and DTCDescription holds 0, so default(Key) is
        /// DTCDescription. An unset Key cannot be told apart from an explicit DTCDescription.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false)]        
        internal enum Key
        {
            DTCDescription,
            Id,
            Description,
            Converter,
            UnitType,
            ConverterId,
            Offset,
            Multiplier,
            Divisor,
            FromValue,
            ToValue,
            /// <summary>
            /// Key.ConverterFlags is 11. Because it sits inside Key, it needs the Key prefix and
            /// collides with neither the string field nor the enum type of the same name.
            /// </summary>
            ConverterFlags,
            UnitMultiplier,
            StateLow,
            StateHigh,
            Display,
            DTC,    // Not actually part of the PIDTable, but used in API validation.
            VehicleBuildId,

            /// <summary>
            /// Code is 18: it continues straight on from VehicleBuildId at 17, despite the blank
            /// line above.
            /// </summary>
            Code,
            ModuleName,
            DescriptionId,
            HelpTextId,
            IsFromGMRDB,
            DTCHelp,    // Inconsistent, 'Help' instead of 'HelpText'...
            HelpText,

            /// <summary>
            /// This group runs from Module at 25 to ModuleMetaData at 29. Enum.ToString on
            /// Key.Module gives "Module", so renaming a member changes any text made from it.
            /// </summary>
            Module,
            Protocol,
            Address,
            Name,
            ModuleMetaData,

            Parameter,
            ParameterMetaDataId,
            Mask,
            Size,
            Shift,
            Signed,
            UniqueId,
            ParameterMetaData,
            VehicleAlias,
            Year,
            Make,
            Model,
            AliasMake,
            AliasModel,
            VehicleBuild,
            Type,
            SubType,
            Source,

            /// <summary>
            /// From DTCMdx at 48 to the end, a member's value is 48 plus the number of members
            /// after DTCMdx, so MdxDocumentParameter is 50 and PhysicalAddress is 57.
            /// </summary>
            DTCMdx,
            MdxDocumentId,
            MdxDocumentParameter,
            ParameterMdxId,
            AssemblyPartNumbers,
            VehicleModuleMdxId,
            VehicleModuleMdxDocument,
            VehicleModuleMdx,
            VehicleBuildMdxId,
            PhysicalAddress,
            DataRate,
            ConnectorPins,
            IsCanFDSupported,
            ModuleNameMetaDataId,
            ModuleDescriptionMetaDataId,
            MdxDocument,
            ResponseAddress,
            AddressSize,
            /// <summary>
            /// ConnectorType (66) and Circuitry (67) are plain int-valued names, with no link by
            /// type to the FordConnectorType and FordConnectorCircuitry enums.
            /// </summary>
            ConnectorType,
            Circuitry,
            ModelKey,
            VehicleBuildMdx,
            ParameterMdxMetaData,
            ParameterMdx,
            Mode,
            LeastSignificantBit,
            MostSignificantBit,
            ResponseSize,
            SessionIds,
            ConversionType,
            ParameterNameMetaDataId,
            ParameterCategoryMetaDataId,
            NumericConverterMdx,
            /// <summary>
            /// DataType is 81 and ConversionType 77. Neither member carries any value of the
            /// NumericConverterMdxDataType or FordMdxConversionType enums; a Key value names only
            /// the attribute.
            /// </summary>
            DataType,
            EnumConverterStateMdx,
            EnumConverterId,
            Value,
            EnumConversionStateMdxMetaDataId,
            EnumConversionStateMdxMetaData,
            DisplayName,
            DTCDescriptionMdx,
            ModuleMdxMetaData,
            /// <summary>
            /// Min is 90 and Max 91, placed directly before the Mazda-prefixed run.
            /// </summary>
            Min,
            Max,
            /// <summary>
            /// The Mazda run spans 92 to 113, starting with MazdaBitmapConverter and including
            /// non-prefixed names such as OffDescription (93) and ByteIndex (102).
            /// </summary>
            MazdaBitmapConverter,
            OffDescription,
            OnDescription,
            MazdaEnumConverterState,
            MazdaEnumConverterStateMetaDataId,
            MazdaEnumConverterStateMetaData,
            MazdaNumericConverter,
            /// <summary>
            /// ScaleFactor sits at 99 inside the Mazda run. Moving it elsewhere would renumber it
            /// and every member between its old and new places.
            /// </summary>
            ScaleFactor,
            MazdaParameter,
            NumberOfConversionBytes,
            ByteIndex,
            ParameterDescriptionMetaDataId,
            MazdaParameterMetaData,
            MazdaVehicleParameter,
            ModuleId,
            /// <summary>
            /// ParameterId is 107 and ModuleId 106. Casting 107 back to Key yields ParameterId.
            /// </summary>
            ParameterId,
            Feature,
            FeatureCategory,
            MazdaDTC,
            FailureTypeByte,
            ConditionId,
            /// <summary>
            /// MazdaDTCMetadata is the last member, at 113, and its spelling has a lower-case d in
            /// Metadata, unlike ModuleMetaData. Enum.Parse is case-sensitive by default, so any
            /// text parsed into Key must match each spelling exactly.
            /// </summary>
            MazdaDTCMetadata
        }
    }
}

/*
 * Holds a private string for each attribute name used by the Toyota tables, grouped by region,
 * plus a nested Key enum naming the same entries. Each string equals its own field name, most
 * through nameof and the rest through an identical literal. The Key members list the same 79 names
 * in the same order, so Key.X.ToString() gives the same text as field X, and Key values run from 0
 * for DTC to 78 for CustomizationMetaData. The two lists are kept aligned by hand: adding a field
 * without a matching Key member, or reordering either list, breaks that correspondence.
 */
using System;

namespace WelmeBex.Enhanced.Toyota.Tables
{
    /// <summary>
    /// The class and its fields have default accessibility, so the class is internal and the
    /// strings are private to it. The only member visible elsewhere in the assembly is the nested
    /// Key enum.
    /// </summary>
    class KeyedAttributeNames
    {
        #region DTC ----------------------------

        /// <summary>
        /// A literal is used here, but it matches the field name exactly, just as nameof would. DTC
        /// also begins the Key enum, so Key.DTC is 0.
        /// </summary>
        static readonly string DTC = "DTC";
        static readonly string Id = nameof(Id);
        static readonly string EcuId = nameof(EcuId);
        static readonly string Code = nameof(Code);
        static readonly string FailureCode = nameof(FailureCode);
        static readonly string DescriptionId = nameof(DescriptionId);
        static readonly string FailureDescriptionId = nameof(FailureDescriptionId);

        /// <summary>
        /// DTCDescription and DTCFailureDescription use literals while their neighbours use nameof,
        /// but either way each string equals the identifier that stores it.
        /// </summary>
        static readonly string DTCDescription = "DTCDescription";
        static readonly string Description = nameof(Description);

        static readonly string DTCFailureDescription = "DTCFailureDescription";
        #endregion

        #region Module ----------------------------

        /// <summary>
        /// The module group maps to Key values 10 (Module) through 22 (Name).
        /// </summary>
        static readonly string Module = nameof(Module);
        static readonly string VehicleId = "VehicleId";
        static readonly string BusType = nameof(BusType);
        static readonly string Protocol = nameof(Protocol);
        static readonly string Address = nameof(Address);
        static readonly string OBD2Address = nameof(OBD2Address);
        static readonly string FunctionalAddress = nameof(FunctionalAddress);
        static readonly string SubAddress = nameof(SubAddress);
        static readonly string ModuleMetaDataId = nameof(ModuleMetaDataId);

        static readonly string ModuleException = nameof(ModuleException);
        /// <summary>
        /// Inside this class the simple name Exception resolves to this string field, not to
        /// System.Exception, because member lookup finds the field first. Code added here that
        /// needs the exception type must write System.Exception.
        /// </summary>
        static readonly string Exception = nameof(Exception);
        static readonly string ModuleMetaData = nameof(ModuleMetaData);
        static readonly string Name = nameof(Name);
        #endregion


        #region Parameter ----------------------------

        /// <summary>
        /// The parameter group maps to Key values 23 (Parameter) through 41 (ParameterMetaData),
        /// and Parameter uses a literal equal to its name.
        /// </summary>
        static readonly string Parameter = "Parameter";
        static readonly string PidId = nameof(PidId);
        static readonly string ParameterMetaDataId = nameof(ParameterMetaDataId);
        static readonly string BytePosition = nameof(BytePosition);
        static readonly string BitOffset = nameof(BitOffset);
        static readonly string Mask = nameof(Mask);
        static readonly string Signed = nameof(Signed);
        static readonly string ScaleFactor = nameof(ScaleFactor);
        static readonly string Offset = nameof(Offset);
        static readonly string UnitType = nameof(UnitType);
        static readonly string DataType = nameof(DataType);
        static readonly string UniqueId = nameof(UniqueId);

        static readonly string ParameterState = nameof(ParameterState);
        static readonly string ParameterId = nameof(ParameterId);
        static readonly string Value = nameof(Value);
        static readonly string Display = nameof(Display);

        static readonly string SupportParameter = nameof(SupportParameter);
        static readonly string Size = nameof(Size);
        static readonly string ParameterMetaData = nameof(ParameterMetaData);
        #endregion

        #region Vehicle ----------------------------
        /// <summary>
        /// The vehicle group maps to Key values 42 (VehicleMake) through 50 (VehicleOption).
        /// </summary>
        static readonly string VehicleMake = nameof(VehicleMake);
        static readonly string Vehicle = nameof(Vehicle);
        static readonly string Year = nameof(Year);
        static readonly string MakeId = nameof(MakeId);
        static readonly string ModelId = nameof(ModelId);
        static readonly string OptionId = nameof(OptionId);
        static readonly string VehicleModel = nameof(VehicleModel);
        static readonly string VehicleModule = nameof(VehicleModule);
        static readonly string VehicleOption = nameof(VehicleOption);
        #endregion


        #region TFT_MAC_ATT ----------------------------
        /// <summary>
        /// The customization group maps to Key values 51 (CustomizationCategory) through 78
        /// (CustomizationMetaData), the end of Key. The Read, Write and Support sets each repeat
        /// the same five names: address, start byte, byte count, start bit and bit count.
        /// </summary>
        static readonly string CustomizationCategory = "CustomizationCategory";
        static readonly string BodyType = nameof(BodyType);

        static readonly string CustomizationItem = "CustomizationItem";
        static readonly string Region = nameof(Region);
        static readonly string CategoryId = nameof(CategoryId);
        static readonly string DisplayType = nameof(DisplayType);
        static readonly string ReadValueType = nameof(ReadValueType);
        static readonly string BitSupportType = nameof(BitSupportType);
        static readonly string ReadAddress = nameof(ReadAddress);
        static readonly string ReadStartByteIndex = nameof(ReadStartByteIndex);
        static readonly string ReadNumberOfBytes = nameof(ReadNumberOfBytes);
        static readonly string ReadStartBitIndex = nameof(ReadStartBitIndex);
        static readonly string ReadNumberOfBits = nameof(ReadNumberOfBits);
        static readonly string WriteAddress = nameof(WriteAddress);
        static readonly string WriteStartByteIndex = nameof(WriteStartByteIndex);
        static readonly string WriteNumberOfBytes = nameof(WriteNumberOfBytes);
        static readonly string WriteStartBitIndex = nameof(WriteStartBitIndex);
        static readonly string WriteNumberOfBits = nameof(WriteNumberOfBits);
        static readonly string SupportAddress = nameof(SupportAddress);
        static readonly string SupportStartByteIndex = nameof(SupportStartByteIndex);
        static readonly string SupportNumberOfBytes = nameof(SupportNumberOfBytes);
        static readonly string SupportStartBitIndex = nameof(SupportStartBitIndex);
        static readonly string SupportNumberOfBits = nameof(SupportNumberOfBits);
        static readonly string NameMetaDataId = nameof(NameMetaDataId);
        static readonly string DescriptionMetaDataId = nameof(DescriptionMetaDataId);
        static readonly string CustomizationSetting = nameof(CustomizationSetting);
        static readonly string CustomizationItemId = nameof(CustomizationItemId);
        static readonly string CustomizationMetaData = nameof(CustomizationMetaData);
        #endregion


        /// <summary>
        /// No member has an explicit value, so each number is its position: Key.Id is 1,
        /// Key.Parameter is 23 and Key.CustomizationMetaData is 78. Any stored Key number changes
        /// if a member is inserted or moved.
        /// </summary>
        [System.Reflection.ObfuscationAttribute(Exclude = false)]
        internal enum Key
        {
            DTC,
            Id,
            EcuId,
            Code,
            FailureCode,
            DescriptionId,
            FailureDescriptionId,
            DTCDescription,
            Description,
            DTCFailureDescription,
            Module,
            VehicleId,
            BusType,
            Protocol,
            Address,
            OBD2Address,
            FunctionalAddress,
            SubAddress,
            ModuleMetaDataId,
            ModuleException,
            Exception,
            ModuleMetaData,
            Name,
            Parameter,
            PidId,
            ParameterMetaDataId,
            BytePosition,
            BitOffset,
            Mask,
            Signed,
            ScaleFactor,
            Offset,
            UnitType,
            DataType,
            UniqueId,
            ParameterState,
            ParameterId,
            Value,
            Display,
            SupportParameter,
            Size,
            ParameterMetaData,
            VehicleMake,
            Vehicle,
            Year,
            MakeId,
            ModelId,
            OptionId,
            VehicleModel,
            VehicleModule,
            VehicleOption,
            CustomizationCategory,
            BodyType,
            CustomizationItem,
            Region,
            CategoryId,
            DisplayType,
            ReadValueType,
            BitSupportType,
            ReadAddress,
            ReadStartByteIndex,
            ReadNumberOfBytes,
            ReadStartBitIndex,
            ReadNumberOfBits,
            WriteAddress,
            WriteStartByteIndex,
            WriteNumberOfBytes,
            WriteStartBitIndex,
            WriteNumberOfBits,
            SupportAddress,
            SupportStartByteIndex,
            SupportNumberOfBytes,
            SupportStartBitIndex,
            SupportNumberOfBits,
            NameMetaDataId,
            DescriptionMetaDataId,
            CustomizationSetting,
            CustomizationItemId,
            CustomizationMetaData
        }
    }
}

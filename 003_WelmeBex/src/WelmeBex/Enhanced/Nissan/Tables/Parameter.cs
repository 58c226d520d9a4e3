namespace WelmeBex.Enhanced.Nissan.Tables;

using SQLite;

/// <summary>
/// One row per readable value of a module. It locates the bytes in a response and turns them into a
/// scaled value.
/// </summary>
public class Parameter {
    #region Serialized Table Properties

    /// <summary>
    /// The auto-incremented key is what ParameterState.ParameterId refers to.
    /// </summary>
    [PrimaryKey(), AutoIncrement(), Preserve(Conditional = true)]
    public int Id { get; set; }

    [Preserve(Conditional = true)]
    public int DocumentId { get; set; }

    [Preserve(Conditional = true)]
    public int ParameterMetaDataId { get; set; }

    [Preserve(Conditional = true)]
    public byte Mode { get; set; }

    /// <summary>
    /// Address of the value to request. Mode is the request type it is read with.
    /// </summary>
    [Preserve(Conditional = true)]
    public ushort Address { get; set; }

    /// <summary>
    /// BytePosition, BitOffset, Size and Mask together select the bits of the response that hold
    /// this value.
    /// </summary>
    [Preserve(Conditional = true)]
    public int BytePosition { get; set; }

    [Preserve(Conditional = true)]
    public int BitOffset { get; set; }

    /// <summary>
    /// Indicates whether the data length returned in the KWP response is variable or indeterminate.
    /// If true this parameter should only be used as the sole parameter requested.
    /// </summary>
    [Preserve(Conditional = true)]
    public bool SizeUnknown { get; set; }

    [Preserve(Conditional = true)]
    public int Size { get; set; }

    /// <summary>
    /// Null when no mask is stored for this parameter.
    /// </summary>
    [Preserve(Conditional = true)]
    public byte[]? Mask { get; set; }

    [Preserve(Conditional = true)]
    public bool Signed { get; set; }

    [Preserve(Conditional = true)]
    public bool IsLittleEndian { get; set; }

    /// <summary>
    /// The raw value is combined with ScaleFactor and Offset to give the value in UnitType.
    /// </summary>
    [Preserve(Conditional = true)]
    public double ScaleFactor { get; set; }

    [Preserve(Conditional = true)]
    public double Offset { get; set; }

    [Preserve(Conditional = true)]
    public NissanUnitType UnitType { get; set; }

    [Preserve(Conditional = true)]
    public NissanDataType DataType { get; set; }

    /// <summary>
    /// Stored as text and may be null.
    /// </summary>
    [Preserve(Conditional = true)]
    public string? UniqueId { get; set; }

    #endregion

    #region Pseudo Properties for Library Consumers

    /// <summary>
    /// Parameter name.
    /// </summary>
    [Ignore()]
    public string? Name { get; set; }

    /// <summary>
    /// Parameter description.
    /// </summary>
    [Ignore()]
    public string? Description { get; set; }

    /// <summary>
    /// A collection of discrete values and their display value when DataType is Dependent or Discrete.
    /// Null if DataType is Numeric or BitField.
    /// </summary>
    [Ignore()]
    public ParameterState[]? States { get; set; }

    #endregion
}

/// <summary>
/// Shared name and description text, referenced by Parameter.ParameterMetaDataId.
/// </summary>
public class ParameterMetaData {
    [PrimaryKey(), AutoIncrement(), Preserve(Conditional = true)]
    public int Id { get; set; }

    [Preserve(Conditional = true)]
    public string? Name { get; set; }

    [Preserve(Conditional = true)]
    public string? Description { get; set; }
}

/// <summary>
/// One discrete value of a parameter with its display text. Several rows can share a ParameterId.
/// </summary>
public class ParameterState {
    [PrimaryKey(), AutoIncrement(), Preserve(Conditional = true)]
    public int Id { get; set; }

    /// <summary>
    /// Indexed because states are looked up by their parameter.
    /// </summary>
    [Preserve(Conditional = true), Indexed()]
    public int ParameterId { get; set; }

    /// <summary>
    /// Held as a long so that any raw value of a parameter fits.
    /// </summary>
    [Preserve(Conditional = true)]
    public long Value { get; set; }

    [Preserve(Conditional = true)]
    public ParameterStateValueType ValueType { get; set; }

    [Preserve(Conditional = true)]
    public int ParameterStateDisplayId { get; set; }

    /// <summary>
    /// Enum / state for the value.
    /// </summary>
    [Ignore()]
    public string? Display { get; set; }
}

/// <summary>
/// Display text kept in its own table, referenced by ParameterState.ParameterStateDisplayId.
/// </summary>
public class ParameterStateDisplay {
    [PrimaryKey(), AutoIncrement(), Preserve(Conditional = true)]
    public int Id { get; set; }

    [Preserve(Conditional = true)]
    public string? Display { get; set; }
}

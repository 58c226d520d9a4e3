/*
 * A converter whose valid state values run from 1 up to the number of entries in States.
 */
using System.Collections.Generic;

namespace WelmeBex.Enhanced.Ford.Tables
{
public class EnumConverterMdx : ConverterMdx
{
#region Fields

private List<EnumConverterStateMdx> _states;

#endregion

#region Properties

public List<EnumConverterStateMdx> States { get; set; }

internal int MinStateValue => 1;

/// <summary>
/// If States is null, this gives 0, which falls below MinStateValue.
/// </summary>
internal int MaxStateValue => States?.Count ?? 0;

#endregion
}
}

using System;
using System.Collections.Generic;
using System.Linq;
using WelmeBex.Resources;
using WelmeBex.Enhanced.Common.Utilities;

namespace WelmeBex.Enhanced.Ford.Tables
{
internal partial class ModuleMdx : IModule
{
/// <summary>
/// Tracks the module identity for this module
/// </summary>
private readonly VehicleModuleMdx _vehicleModule;

/// <summary>
/// Changing this through the property clears part-number matches.
/// </summary>
private MdxDocument _selectedMdxDocument;

/// <summary>
/// Part-number matches found for the selected document.
/// </summary>
private readonly List<AssemblyPartNumberMatch> _assemblyPartNumberMatches = new();

private void ClearAssemblyPartNumberMatches() => _assemblyPartNumberMatches.Clear();

#region Constructors

internal ModuleMdx()
{ }

#endregion

#region Private Classes

private class AssemblyPartNumber
{
internal string PartNumber { get; private set; }

internal string Segment1 { get; private set; }

internal string Segment2 { get; private set; }

internal string Segment3 { get; private set; }
}

internal class AssemblyPartNumberMatch
{
#region Constructors

/// <summary>
/// Each comma entry may hold several dash-separated part numbers; every one is compared in three
/// 3-character segments. apnToSearch and each trimmed part need at least 9 characters or Substring
/// throws.
/// </summary>
internal AssemblyPartNumberMatch(string apnToSearch, string combinedApnList)
{
// Keeps the searched number and the full list together for display or lookup.
PartNumber = apnToSearch + "-" + combinedApnList;
var combinedApnArray = combinedApnList.Split(',');

foreach (var combinedApn in combinedApnArray)
{
var apnSegments = combinedApn.Split('-');

foreach (var matchField in apnSegments)
{
var segment1 = matchField.Trim().Substring(0, 3);
var segment2 = matchField.Trim().Substring(3, 3);
var segment3 = matchField.Trim().Substring(6, 3);

// A flag, once set by any listed part, stays set.
if (segment1 == apnToSearch.Substring(0, 3))
{
if (!Segment1Match)
{
Segment1Match = true;
}
}

if (segment2 == apnToSearch.Substring(3, 3))
{
if (!Segment2Match)
{
Segment2Match = true;
}
}

if (segment3 == apnToSearch.Substring(6, 3))
{
if (!Segment3Match)
{
Segment3Match = true;
}
}
}
}
}

#endregion

#region Properties

internal string PartNumber { get; }

internal bool Segment1Match { get; } = false;

internal bool Segment2Match { get; } = false;

internal bool Segment3Match { get; } = false;

internal bool DoAnySegmentsMatch => Segment1Match || Segment2Match || Segment3Match;

/// <summary>
/// Retrieves the first 2 segments and passes if they both match
/// </summary>
internal bool DoAnyRequiredSegmentsMatch => Segment1Match && Segment2Match;

/// <summary>
/// Segment 3 counts double, e.g. segments 1 and 3 matching give 3, all three give 4.
/// </summary>
private int MatchWeight
{
get
{
var weight = 0;

if (Segment1Match)
{
weight++;
}

if (Segment2Match)
{
weight++;
}

if (Segment3Match)
{
weight += 2;
}

return weight;
}
}

#endregion
}

#endregion

#region Properties

internal VehicleModuleMdx VehicleModule => _vehicleModule;

/// <summary>
/// The Mdx document used for module identification.
/// </summary>
internal MdxDocument SelectedMdxDocument
{
get => _selectedMdxDocument;
private set
{
// Matches only clear when a different reference is set, so setting the same document keeps them.
if (_selectedMdxDocument != value)
{
ClearAssemblyPartNumberMatches();

_selectedMdxDocument = value;
}
}
}

/// <summary>
/// False when VehicleModule is null, since the lifted comparison with null is false.
/// </summary>
internal bool RequiresMdxDocumentSelection => VehicleModule?.Documents.Count > 1;

/// <summary>
/// Uses the target module's previously defined physical address - causes an exception if not previously set.
/// </summary>
/// <returns>The module's previously defined physical address.</returns>
public ushort PhysicalAddress => SelectedMdxDocument?.PhysicalAddress ??
throw new InvalidOperationException(
$"The {VehicleModule?.Name} module's physical address has not been set.");

/// <summary>
/// Uses the target module's previously defined protocol - causes an exception if not previously set.
/// </summary>
/// <returns>The module's previously defined protocol.</returns>
public FordProtocol Protocol => SelectedMdxDocument?.Protocol ??
throw new InvalidOperationException(
$"The {VehicleModule?.Name} module's protocol has not been set.");

/// <summary>
/// Uses the module's previously defined data rate - causes an exception if not previously set.
/// </summary>
/// <returns>The module's previously defined data rate.</returns>
internal int DataRate => SelectedMdxDocument?.DataRate ??
throw new InvalidOperationException(
$"The {VehicleModule?.Name} module's data rate has not been set.");

/// <summary>
/// Uses the target module's previously defined name - causes an exception if not previously set.
/// </summary>
/// <returns>The module's previously defined name.</returns>
public string Name => SelectedMdxDocument?.Name ??
throw new InvalidOperationException(
$"The {VehicleModule?.Name} module's name has not been set.");

/// <summary>
/// Uses the selected document's description.
/// </summary>
/// <returns>The module's description.</returns>
public string Description => SelectedMdxDocument?.Description;

/// <summary>
/// Supplies the selected Mdx document as a sequence.
/// </summary>
internal IEnumerable<MdxDocument> AllMdxDocuments => SelectedMdxDocument?.Yield();

/// <summary>
/// Falls back to the module's first document when none is selected; null if there are none.
/// </summary>
private MdxDocument SelectedOrFirstMdxDocument => SelectedMdxDocument ?? VehicleModule?.Documents?.FirstOrDefault();

#endregion
}
}

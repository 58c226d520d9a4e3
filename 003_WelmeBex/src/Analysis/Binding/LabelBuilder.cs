/*
 * Collects ht items, takes kind from the abci of the first item whose abap is set, and records
 * whether any item has no abap. ToString writes abax, then the abay strings joined by the alzb
 * text, then the akmw text.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

using App.Core;
using Models;
using Analysis.Interpolation;
using Analysis.Binding;
using Database;
using Models2;

namespace Analysis.Binding;

public partial class LabelBuilder
{
   private readonly List<ht> parts;
   [DebuggerBrowsable(DebuggerBrowsableState.Never)]
   private readonly bool hasOthers;
   [DebuggerBrowsable(DebuggerBrowsableState.Never)]
   private string text;
   [DebuggerBrowsable(DebuggerBrowsableState.Never)]
   private readonly ij kind = default(ij);
   internal LabelBuilder(IEnumerable<ht> items)
   {
      parts = new List<ht>(items);
      var first = parts.FirstOrDefault((ht x) => x.abap != null);
      if (first != null)
      {
         kind = first.abap.abci;
      }
      hasOthers = parts.Any((ht x) => x.abap == null);
   }
   /// <summary>
   /// Aggregate has no seed, so an empty abay makes it throw.
   /// </summary>
   public override string ToString() => $"{abax}{(string)ResourceLookup.alzb()}{abay.Aggregate((string x, string y) => x + (string)ResourceLookup.alzb() + y)}{(string)ResourceLookup.akmw()}";
}

/*
 * Row type mapped through TableMap to TableKind.Kind00, holding an id and a code string.
 */
using System.Diagnostics;

using Models2;

namespace Database
{
   [TableMap(SchemaNames.TableKind.Kind00)]
   public class CodeEntry
   {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private int id;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private string code;
   }
}

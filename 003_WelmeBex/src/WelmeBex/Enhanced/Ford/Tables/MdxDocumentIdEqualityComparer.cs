/*
 * Compares MdxDocument instances by Id alone. Two nulls count as equal, null never equals a
 * non-null, and null hashes to 0.
 */
using System.Collections.Generic;

namespace WelmeBex.Enhanced.Ford.Tables
{
internal class MdxDocumentIdEqualityComparer : IEqualityComparer<MdxDocument>
{
public bool Equals(MdxDocument x, MdxDocument y)
{
if (ReferenceEquals(x, y))
{
return true;
}

if (x == null || y == null)
{
return false;
}

return x.Id == y.Id;
}

public int GetHashCode(MdxDocument obj)
{
return obj?.Id ?? 0;
}
}
}

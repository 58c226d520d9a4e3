/*
 * Describes an enhanced product by its identifier, the model years it covers and its
 * manufacturers. Every member must be set when a value is created.
 */
using WelmeBex.Enhanced.Common;
using WelmeBex.Resources;

namespace WelmeBex.OBD2.Enhanced
{
	public struct EnhancedProductMetadata
	{
        public required string Identifier { get; init; }
	    public required int MinYear { get; init; }
	    public required int MaxYear { get; init; }
	    public required string[] Manufacturers { get; init; }
	}
}

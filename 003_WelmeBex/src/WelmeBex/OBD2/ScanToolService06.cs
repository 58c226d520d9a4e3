using System;
using System.Diagnostics.CodeAnalysis;
using WelmeBex.OBD2.Communications.Channels;
using WelmeBex.OBD2.Exceptions;
using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Parameters.Commands.DataObjects;
using WelmeBex.OBD2.Parameters.Commands.DataObjects.SpecialInformation;
using WelmeBex.OBD2.Parameters.Decoders;

namespace WelmeBex.OBD2
{
    public partial class ScanToolService06 : ScanToolBase
    {
        private CollectionByEcu<T> readSupportedTIDs<T>(Channel channel)
    {
        var rawSupportedItems = ReadSupportedItems(channel);
        var supportedItems = new CollectionByEcu<T>();

        foreach (var rawSupportedItem in rawSupportedItems) {
            // A bitmap of zero lists no supported IDs, so decoding it is skipped.
            if (rawSupportedItem.SupportedItems == 0)
                continue;

            foreach (var enumValue in (SupportedIDDecoder<T>.GetSupportedIDs(rawSupportedItem.SupportedItems, rawSupportedItem.SupportedItemsRequest))) {
                // IDs that are multiples of 32, such as 0, 32 and 64, are the "supported range"
                // request IDs rather than real tests, so they are left out.
                if ((Convert.ToInt32(enumValue) % 32) != 0) {
                    supportedItems.Add(rawSupportedItem.EcuId, enumValue);
                }
            }
        }
        return supportedItems;
    }
}

}

/*
 * Holds a list of KeyMapping objects and an array snapshot, both null until assigned.
 */
using System.Collections.Generic;

namespace Domain
{
    public class KeyMappingCollection
    {
        private List<KeyMapping> items;

        private KeyMapping[] snapshot;
    }
}

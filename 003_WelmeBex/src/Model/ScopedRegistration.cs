/*
 * Scope over a ConnectionManager's abpf. The constructor calls oma and then records MinItems and
 * ChunkSize. Dispose restores those two values through Move when changed is set, and then calls
 * omb.
 */
using System;

namespace Model
{
    internal class ScopedRegistration : IDisposable
    {
        private readonly Diagnostics.ConnectionManager manager;

        private readonly int previousMinItems;

        private readonly int previousChunkSize;

        private bool changed;

        internal ScopedRegistration(Diagnostics.ConnectionManager connectionManager)
        {
            manager = connectionManager;
            manager.abpf.oma();
            previousMinItems = manager.abpf.MinItems;
            previousChunkSize = manager.abpf.ChunkSize;
        }

        public void Dispose()
        {
            try
            {
                if (changed)
                {
                    manager.abpf.Move(previousMinItems, previousChunkSize);
                }
            }
            finally
            {
                // This sits in finally, so omb follows the constructor's oma even if Move throws.
                manager.abpf.omb();
            }
        }
    }
}

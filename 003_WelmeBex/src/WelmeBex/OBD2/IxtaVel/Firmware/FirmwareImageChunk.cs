/*
 * Holds one piece of a firmware image: its chunk number, its data bytes, the stream position where
 * it starts and a progress percentage. Every setter is private.
 */
namespace WelmeBex.OBD2.IxtaVel.Firmware
{
    internal class FirmwareImageChunk
    {
        #region Constructors

        #endregion

        #region Instance Properties

        /// <summary>
        /// Chunk numbers are a ushort, so they run from 0 to 65535.
        /// </summary>
        internal ushort ChunkNumber
        {
            get { return _chunkNumber; }
            private set { _chunkNumber = value; }
        }

        internal byte[] Data
        {
            get { return _data; }
            private set { _data = value; }
        }

        /// <summary>
        /// Stored as a long, so it can hold positions beyond the int range.
        /// </summary>
        internal long StreamStartPosition
        {
            get { return _streamStartPosition; }
            private set { _streamStartPosition = value; }
        }

        internal int ProgressPercentage
        {
            get { return _progressPercentage; }
            private set { _progressPercentage = value; }
        }

        private ushort _chunkNumber;
        private byte[] _data;
        private long _streamStartPosition;
        private int _progressPercentage;

        #endregion
    }
}

/*
 * Describes one firmware image in a firmware file by its type, start offset and size. Each image
 * links to a next image and an error image, so several images can form a chain. A BinaryReader
 * field is kept alongside these values.
 */
using System.IO;

namespace WelmeBex.OBD2.IxtaVel.Firmware
{
    internal class FirmwareImage
    {
        #region Constructors
        #endregion

        #region Instance Properties

        internal FirmwareImageType ImageType
        {
            get { return _imageType; }
            private set { _imageType = value; }
        }
        
        internal int ImageOffset
        {
            get { return _imageOffset; }
            private set { _imageOffset = value; }
        }

        private BinaryReader reader;
        private FirmwareImageType _imageType;
        private int _imageOffset;
        private int _imageSize;
        private FirmwareImage _nextFirmwareImage;
        private FirmwareImage _errorFirmwareImage;

        internal int ImageSize
        {
            get { return _imageSize; }
            private set { _imageSize = value; }
        }

        /// <summary>
        /// Gives the position just past the last byte, so an offset of 100 with a size of 50 gives
        /// 150.
        /// </summary>
        private int ImageEndPosition => ImageOffset + ImageSize;

        /// <summary>
        /// Unlike the type, offset and size, the two links can be set from outside the class, so
        /// images can be chained after they are created.
        /// </summary>
        internal FirmwareImage NextFirmwareImage
        {
            get { return _nextFirmwareImage; }
            set { _nextFirmwareImage = value; }
        }

        internal FirmwareImage ErrorFirmwareImage
        {
            get { return _errorFirmwareImage; }
            set { _errorFirmwareImage = value; }
        }

        #endregion
    }
}

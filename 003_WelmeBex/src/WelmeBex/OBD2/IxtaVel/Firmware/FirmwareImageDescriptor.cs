/*
 * Describes a firmware image by type, offset and size. It refers to its next image and its error
 * image by byte index, whereas FirmwareImage holds direct object links.
 */
namespace WelmeBex.OBD2.IxtaVel.Firmware
{
    internal class FirmwareImageDescriptor
    {
        #region Constructors
        /// <summary>
        /// With a private constructor, only code inside this class can create a descriptor.
        /// </summary>
        private FirmwareImageDescriptor()
        {
        }

        #endregion

        #region Instance Properties

        internal FirmwareImageType ImageType
        {
            get { return _imageType; }
            private set { _imageType = value; }
        }

        /// <summary>
        /// As a byte, this index and the error index can each take only 256 values, from 0 to 255.
        /// </summary>
        internal byte NextFirmwareIndex
        {
            get { return _nextFirmwareIndex; }
            private set { _nextFirmwareIndex = value; }
        }

        internal byte ErrorFirmwareIndex
        {
            get { return _errorFirmwareIndex; }
            private set { _errorFirmwareIndex = value; }
        }

        internal int ImageOffset
        {
            get { return _imageOffset; }
            private set { _imageOffset = value; }
        }

        internal int ImageSize
        {
            get { return _imageSize; }
            private set { _imageSize = value; }
        }

        private FirmwareImageType _imageType;
        private byte _nextFirmwareIndex;
        private byte _errorFirmwareIndex;
        private int _imageOffset;
        private int _imageSize;

        #endregion
    }
}

/*
 * Holds a bootloader's major and minor version numbers as integers that any code can read but only
 * this class can set.
 */
namespace WelmeBex.OBD2.IxtaVel.Firmware
{
    public class BootloaderVersion
    {
        private int major;
        private int minor;
        public int Major
        {
            get { return major; }
            private set { major = value; }
        }

        public int Minor
        {
            get { return minor; }
            private set { minor = value; }
        }
    }
}

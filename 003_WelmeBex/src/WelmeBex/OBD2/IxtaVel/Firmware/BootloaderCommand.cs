/*
 * Holds a bootloader command byte that any code can read but only this class can set.
 */
namespace WelmeBex.OBD2.IxtaVel.Firmware
{
    public class BootloaderCommand
    {
        private byte[] payload;
        private byte command;

        public byte Command
        {
            get { return command; }
            private set { command = value; }
        }
    }
}

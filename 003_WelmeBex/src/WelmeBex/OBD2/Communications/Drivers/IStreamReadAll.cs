/*
 * Lets a stream return all of its available bytes in one call.
 */
namespace WelmeBex.OBD2.Communications.Drivers
{
    interface IStreamReadAll
    {
        byte[] ReadAll();
    }
}

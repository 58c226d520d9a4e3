/*
 * Abstract base from which the message types derive.
 */
using WelmeBex.OBD2.Logging;

namespace WelmeBex.OBD2.Messages
{
    internal abstract class Message
    {
        protected Message()
        {
        }
    }
}

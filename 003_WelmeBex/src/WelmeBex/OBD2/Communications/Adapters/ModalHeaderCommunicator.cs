/*
 * Defines a base for communicators whose adapter keeps one header mode at a time, and lists the
 * adapter features that can be checked. SetHeader passes its arguments straight to SetHeaderCore,
 * which each subclass supplies.
 */
using System.Reflection;
using WelmeBex.OBD2.Communications.Channels;
using WelmeBex.OBD2.Logging;

namespace WelmeBex.OBD2.Communications.Adapters
{
    abstract class ModalHeaderCommunicator : Communicator
    {
        protected ModalHeaderCommunicator(MessageLog messageLog, ChannelController channelController) : base(messageLog, channelController)
        {
        }

        /// <summary>
        /// Subclasses do the actual header change here; SetHeader adds no work of its own around
        /// this call.
        /// </summary>
        protected abstract void SetHeaderCore(Channel channel, OBDHeader header);

        /// <summary>
        /// Sets the header on the adapter and on the channel.
        /// </summary>
        internal void SetHeader(Channel channel, OBDHeader header) => SetHeaderCore(channel, header);
    }

    [Obfuscation(Exclude = false)]
    public enum AdapterFeature
    {
        Mode02,
        Mode03,
        Mode04,
        Mode05,
        Mode06,
        Mode07,
        Mode08,
        Mode0A,
        EnhancedModes
    }
}

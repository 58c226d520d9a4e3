/*
 * Groups frame descriptors into one object, taking them one by one or as an array through params
 * and keeping that array without copying.
 */
namespace Diagnostics
{
    /// <summary>
    /// A set of frames.
    /// </summary>
    public class FrameSet
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly FrameDescriptor[] frames;

        public FrameSet(params FrameDescriptor[] frames)
        {
            this.frames = frames;
        }
    }
}

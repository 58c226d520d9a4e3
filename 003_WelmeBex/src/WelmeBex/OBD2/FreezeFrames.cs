/*
 * Wraps the freeze frames that were read, and answers whether any were found.
 */
using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.OBD2.Responses;
using WelmeBex.OBD2.TroubleCodes;

namespace WelmeBex.OBD2
{
    public class FreezeFrames
    {
        private readonly FreezeFrame[] frames;

        internal FreezeFrames(FreezeFrame[] frames)
        {
            this.frames = frames;
        }

        public FreezeFrame[] Frames => frames;

        /// <summary>
        /// Gives false for an empty array and throws for a null one. HasFramesWithData and
        /// ShouldShowNoCodesWarning both follow it.
        /// </summary>
        public bool HasFrames => Frames.Length > 0;

        public bool HasFramesWithData
        {
            get
            {
                return HasFrames;
            }
        }

        public bool ShouldShowNoCodesWarning => HasFramesWithData;
    }
}

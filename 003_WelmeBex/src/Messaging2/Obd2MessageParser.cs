/*
 * Describes the pieces of a parsed frame. FrameSegment marks a kind, offset and length within data
 * read through a shared BinaryReader and links to the segments before and after it. RawFrame holds
 * one frame's identifier, bytes, elapsed time and line number.
 */
using System.IO;

namespace Messaging2
{
	internal partial class FrameSegment
	{
		private BinaryReader _reader;
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private ChunkKind _kind;
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _offset;
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _length;
		
		/// <summary>
		/// _before and _after link neighbouring segments; the constructor leaves both null.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private FrameSegment _before;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private FrameSegment _after;
		
		public FrameSegment(ChunkKind kind, int offset, int length, BinaryReader reader)
		{
			Kind= kind;
			Offset= offset;
			Length= length;
			_reader= reader;
		}
	}

	internal partial class RawFrame
	{
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private ushort _dtc;
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private byte[] _data;
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long _elTime;
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _lineNum;
		
		/// <summary>
		/// The dtc argument is stored as the frame's Identifier.
		/// </summary>
		internal RawFrame(ushort dtc, byte[] data, long elTime, int lineNum)
		{
			Identifier= dtc;
			Data= data;
			ElapsedTime= elTime;
			LineNumber= lineNum;
		}
	}
}

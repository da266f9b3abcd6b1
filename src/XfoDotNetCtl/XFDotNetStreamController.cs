using System.Runtime.InteropServices;

namespace XfoDotNetCtl
{
	/// <summary>
	/// The input and output streams that a render hands to the engine, each kept by a GCHandle in a
	/// StreamHolder. The bytes at offsets 12 and 13 tell whether the input and the output stream are set.
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Size = 16)]
	internal struct XFDotNetStreamController
	{
		[FieldOffset(0)]
		internal StreamHolder m_inStream;

		[FieldOffset(4)]
		internal StreamHolder m_outStream;

		[FieldOffset(12)]
		internal byte m_inStreamSet;

		[FieldOffset(13)]
		internal byte m_outStreamSet;
	}
}

// Stand-in for the C++ runtime's and the native helper library's types that Module1's signatures
// name. Their layouts follow the offsets that Module1 reads; the others hold nothing.
using System.Runtime.InteropServices;

// Its first four bytes keep the GCHandle of the current load-step message.
internal struct LanguageSupport
{
	internal MessageHolder m_message;
}

internal struct MessageHolder
{
	internal int m_handle;
}

internal class ThisModule
{
}

internal class Progress
{
	internal enum State
	{
	}
}

internal struct _bstr_t
{
	internal int m_data;

	// The reference count sits at offset 8.
	[StructLayout(LayoutKind.Explicit, Size = 12)]
	internal struct Data_t
	{
		[FieldOffset(8)]
		internal int m_refCount;
	}
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct tagVARIANT
{
	internal ushort vt;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct _variant_t
{
	internal tagVARIANT m_variant;
}

namespace std
{
	internal unsafe struct basic_string
	{
		internal sbyte* m_text;
	}

	internal struct _Iterator_base
	{
		internal int m_proxy;
	}

	// The message string lies at offset 12.
	[StructLayout(LayoutKind.Explicit)]
	internal struct logic_error
	{
		[FieldOffset(12)]
		internal basic_string m_message;
	}

	// The message string lies at offset 12.
	[StructLayout(LayoutKind.Explicit)]
	internal struct runtime_error
	{
		[FieldOffset(12)]
		internal basic_string m_message;
	}

	// A vector: offsets 4 and 8 hold the begin and end of its array of 4-byte elements.
	[StructLayout(LayoutKind.Explicit, Size = 12)]
	internal struct vector
	{
		[FieldOffset(4)]
		internal int m_begin;
		[FieldOffset(8)]
		internal int m_end;
	}

	// Checked iterators: the container, then two words of position.

	internal struct checked_iterator1
	{
		internal int m_container;
		internal int m_first;
		internal int m_second;
	}

	internal struct checked_iterator2
	{
		internal int m_container;
		internal int m_first;
		internal int m_second;
	}

	internal struct checked_iterator3
	{
		internal int m_container;
		internal int m_first;
		internal int m_second;
	}

	internal struct pointer_holder
	{
		internal int m_pointer;
	}

	internal struct allocator1
	{
	}

	internal struct allocator2
	{
	}

	internal struct allocator3
	{
	}

	internal struct allocator4
	{
	}

	internal struct allocator5
	{
	}

	internal struct allocator6
	{
	}

	internal struct allocator7
	{
	}

	internal struct allocator8
	{
	}

	internal struct allocator9
	{
	}

	internal struct allocator10
	{
	}

	internal struct allocator11
	{
	}

	internal struct allocator12
	{
	}

	internal struct allocator13
	{
	}

	internal struct allocator14
	{
	}

	internal struct allocator15
	{
	}

	internal struct allocator16
	{
	}

	internal struct allocator17
	{
	}
}

namespace AHCommonNS
{
	internal struct AHCStr
	{
		internal std.basic_string m_text;
	}

	internal struct AHRCObject
	{
		internal int m_refCount;
	}

	internal struct AHTextNode
	{
	}

	// Shared pointers: each keeps the address of its object.

	internal struct AHTextNodePtr
	{
		internal int m_pointer;
	}

	internal struct AHPDFBufferPtr
	{
		internal int m_pointer;
	}

	internal struct AHPDFColorPtr
	{
		internal int m_pointer;
	}

	internal struct AHPDFObjectPtr
	{
		internal int m_pointer;
	}

	internal struct AHPDFPtr
	{
		internal int m_pointer;
	}

	internal struct AHRCObjectPtr
	{
		internal int m_pointer;
	}
}

namespace AHPDFNS
{
	internal struct AHPDFColorCIEBased
	{
		internal unsafe struct CIEPointEx
		{
			internal fixed float m_values[3];
		}

		internal unsafe struct CIEGamma
		{
			internal fixed float m_values[3];
		}

		internal unsafe struct CIEMatrix
		{
			internal fixed float m_values[9];
		}

		internal unsafe struct CIELabRange
		{
			internal fixed float m_values[4];
		}
	}

	internal struct AHPDFBuffer
	{
	}

	internal struct AHPDFColor
	{
	}

	internal struct AHPDFObject
	{
	}

	internal struct AHPDF
	{
	}
}

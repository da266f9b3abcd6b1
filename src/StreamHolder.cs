/// <summary>
/// Holder of a stream: its first four bytes keep the GCHandle that Module1.AllocStreamHandle
/// allocates and Module1.FreeStreamHandle frees.
/// </summary>
internal struct StreamHolder
{
	private int m_handle;
}

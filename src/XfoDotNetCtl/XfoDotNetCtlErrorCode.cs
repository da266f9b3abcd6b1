namespace XfoDotNetCtl
{
	/// <summary>
	/// Error codes raised by this library itself. As with the engine's codes, the top four bits of a
	/// code are its error level (4, fatal).
	/// </summary>
	internal enum XfoDotNetCtlErrorCode
	{
		ERR_DOTNETCTRL_NOXSL = 0x4F01
	}
}

/*
 * An exception that carries an error level and code alongside its message, which goes to the base
 * Exception. All three are fixed at construction.
 */
using System;
using System.Runtime.ConstrainedExecution;

namespace XfoDotNetCtl
{
	public class XfoException : Exception
	{
		private int m_errLevel;
		private int m_errCode;

		public XfoException(int errLevel, int errCode, string errMessage) : base(errMessage)
		{
			m_errLevel = errLevel;
			m_errCode = errCode;
		}

		public int ErrorLevel
		{ get { return m_errLevel; } }

		public int ErrorCode
		{ get { return m_errCode; } }
	}
}

/*
 * Holds one error's level, code and message. All three are set once in the constructor and exposed
 * read-only, with no exception behaviour.
 */
using System.Runtime.ConstrainedExecution;

namespace XfoDotNetCtl
{
	public class XfoErrorInformation
	{
		private int m_errLevel;
		private int m_errCode;
		private string m_errMessage;

		public XfoErrorInformation(int errLevel, int errCode, string errMessage) 
		{
			m_errLevel = errLevel;
			m_errCode = errCode;
			m_errMessage = errMessage;
		}

		public int ErrorLevel
		{ get { return m_errLevel; } }

		public int ErrorCode
		{ get { return m_errCode; } }

		public string ErrorMessage
		{ get { return m_errMessage; } }
	}
}

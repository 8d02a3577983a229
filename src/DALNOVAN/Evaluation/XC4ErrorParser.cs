/*
 * Recognizes an error reply whose first line is "ERROR(S):" in any letter case, and collects the
 * following non-empty lines into Error, each ended by CR LF.
 */
using System;
using System.Text;

namespace DALNOVAN.Evaluation
{
	internal class XC4ErrorParser
	{
		private const string DELIMITER = "\r\n";
		private const string ERROR_ID = "ERROR(S):";
		private const string ERR_MSG_DELIMITER = "\r\n";

		public string Error { get; private set; }

		public XC4ErrorParser()
		{
			Error = "";
		}

		public bool Parse(string error)
		{
			if (error == null)
			{
				throw new ArgumentNullException("error");
			}

			error = error.TrimStart(DELIMITER.ToCharArray());
			// Splits at CR and at LF separately, and the empty pieces left between them are
			// skipped below. "\r\nERROR(S):\r\nbad\r\n" yields the Error "bad\r\n".
			string[] errorLines = error.Split(DELIMITER.ToCharArray());

			if (errorLines[0].ToLower() != ERROR_ID.ToLower())
			{
				return false;
			}

			StringBuilder errSb = new StringBuilder();

			for (int cnt = 1; cnt < errorLines.Length; cnt++)
			{
				if (errorLines[cnt] == "")
				{
					continue;
				}

				errSb.Append(errorLines[cnt]);
				errSb.Append(ERR_MSG_DELIMITER);
			}

			this.Error = errSb.ToString();

			return true;
		}
	}
}

/*
 * Reads one output line from a parameter whose name is "Out" plus a number. LineNb gets the
 * number, and LineData gets the trimmed text between the first two double quotes of the value.
 */
using System;

namespace DALNOVAN.IO.Evaluation
{
	internal class XC4ShowParamParser
	{
		private const string LINE_IDENTIFIER = "Out";

		public int LineNb { get; private set; }
		public string LineData { get; private set; }

		public XC4ShowParamParser()
		{
			LineData = "";
		}

		public bool Parse(DALNOVAN.CmdInterface.XC4Parameter param)
		{
			if (param == null)
			{
				throw new ArgumentNullException("param");
			}

			// LineNb is already set when GetLineData fails afterwards.
			if (!GetLineNb(param))
			{
				return false;
			}

			if (!GetLineData(param))
			{
				return false;
			}

			return true;
		}

		private bool GetLineNb(DALNOVAN.CmdInterface.XC4Parameter param)
		{
			int pos = param.Name.IndexOf(LINE_IDENTIFIER, 0);
			// The name must start with "Out": "Out 3" gives 3, while "Out" alone or "Outx" fail.
			if (pos != 0)
			{
				return false;
			}

			int lineNb;
			if (!Int32.TryParse(param.Name.Substring(LINE_IDENTIFIER.Length, param.Name.Length - LINE_IDENTIFIER.Length).Trim(), out lineNb))
			{
				return false;
			}

			this.LineNb = lineNb;
			return true;
		}

		private bool GetLineData(DALNOVAN.CmdInterface.XC4Parameter param)
		{
			int beginQuote = param.Value.IndexOf('"', 0);
			if (beginQuote < 0)
			{
				return false;
			}

			int dataBegin = beginQuote + 1;
			// A quote at the very end of the value leaves no data and fails.
			if (param.Value.Length <= dataBegin)
			{
				return false;
			}

			int endQuote = param.Value.IndexOf('"', dataBegin);
			if (endQuote < 0)
			{
				return false;
			}

			string data = param.Value.Substring(dataBegin, (endQuote - dataBegin));

			this.LineData = data.Trim();

			return true;
		}
	}
}

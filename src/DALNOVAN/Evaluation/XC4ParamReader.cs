/*
 * Turns a read command and the device's reply into an XC4ReadParam. Parse picks the first
 * configured read command that the command text starts with, takes the rest as the parameter name,
 * and takes the trimmed reply as the value. When no name follows, the name equals the read
 * command; ParseReadAllResult takes this as the sign of a read-all reply and splits it into one
 * XC4ReadParam per line. RemoveHeader keeps only the last line of a value.
 */
using System;

namespace DALNOVAN.Evaluation
{
	public class XC4ParamReader : IXC4ParamEvaluator
	{
		private const string VALUE_DELIMITER = "\r\n";
		private const string NAMESPACE_DELIMITER = ".";

		private DALNOVAN.CmdInterface.XC4ReadParam _param;
		public DALNOVAN.CmdInterface.XC4ReadParam Param { get { return _param; } }

		private string[] _readCmds;

		public XC4ParamReader(string[] readCmds)
		{
			if (readCmds == null)
			{
				throw new ArgumentNullException("readCmds");
			}

			if (readCmds.Length < 1)
			{
				throw new ArgumentOutOfRangeException("readCmds.Count");
			}

			_readCmds = readCmds;
		}

		public bool Parse(string cmd, string response)
		{
			_param = null;
			if ((cmd == null) || (response == null))
			{
				return false;
			}

			// test varoius read cmds
			int index = -1;
			string readCmd = "";
			// The first match wins, so a read command that is a prefix of another must come after
			// it in the array.
			foreach (string currReadCmd in _readCmds)
			{
				index = cmd.IndexOf(currReadCmd, 0);
				if (index == 0)
				{
					readCmd = currReadCmd;
					break;
				}
			}

			if (index != 0)
			{
				return false;
			}

			// get destination param name if cmd addresses a device's all parameters
			string destParamName = cmd.Substring(index + readCmd.Length);
			destParamName = destParamName.Trim();
			destParamName = destParamName.TrimStart(NAMESPACE_DELIMITER.ToCharArray());

			if (destParamName == string.Empty)
			{
				destParamName = readCmd;
			}

			response = response.Trim(VALUE_DELIMITER.ToCharArray());
			_param = new DALNOVAN.CmdInterface.XC4ReadParam(readCmd, destParamName, response);

			return true;
		}

		public static DALNOVAN.CmdInterface.XC4ReadParam[] ParseReadAllResult(DALNOVAN.CmdInterface.XC4ReadParam readParam)
		{
			if (readParam == null)
			{
				throw new ArgumentNullException("param");
			}

			// Only a reply to a read-all command is split; any other parameter yields an empty
			// array.
			if (readParam.Name != readParam.ReadCmd)
			{
				return new DALNOVAN.CmdInterface.XC4ReadParam[] { };
			}
			else
			{
				// Writes the trimmed value back into the passed parameter.
				readParam.Value = readParam.Value.Trim(VALUE_DELIMITER.ToCharArray());
				string[] valueLines = readParam.Value.Split(VALUE_DELIMITER.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

				DALNOVAN.CmdInterface.XC4ReadParam[] readParams = new DALNOVAN.CmdInterface.XC4ReadParam[valueLines.Length];

				for (int cnt = 0; cnt < valueLines.Length; cnt++)
				{
					string tmpValue = valueLines[cnt].TrimStart(NAMESPACE_DELIMITER.ToCharArray());
					DALNOVAN.CmdInterface.XC4Parameter xc4Param = DALNOVAN.Config.Builder.XC4ParamConverter.StringToXC4Param(tmpValue);
					readParams[cnt] = new DALNOVAN.CmdInterface.XC4ReadParam(readParam.ReadCmd, xc4Param.Name, xc4Param.Value);
				}

				return readParams;
			}
		}

		public static void RemoveHeader(DALNOVAN.CmdInterface.XC4ReadParam readParam)
		{
			if (readParam == null)
			{
				throw new ArgumentNullException("param");
			}

			string[] valueLines = readParam.Value.Split(VALUE_DELIMITER.ToCharArray());
			if (valueLines.Length != 0)
			{
				readParam.Value = valueLines[valueLines.Length - 1];
			}
		}
	}
}

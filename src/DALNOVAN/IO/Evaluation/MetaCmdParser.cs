using System;
using System.Collections.Generic;

namespace DALNOVAN.IO.Evaluation
{
	/// <summary>
	/// Base for the CPU and ETH meta command parsers; derived classes fill _metaCmdList with the
	/// commands they accept.
	/// </summary>
	internal abstract class MetaCmdParser
	{
		protected List<MetaCmd> _metaCmdList = new List<MetaCmd>();

		public MetaCmdParser()
		{
			Error = "";
		}

		public List<string> CmdList { get; set; }
		public string Error { get; protected set; }

		/// <summary>
		/// Lines not starting with "%" (after spaces and tabs) are ignored; every faulty meta
		/// command adds to Error instead of stopping, so one call reports all of them.
		/// </summary>
		public virtual bool Parse()
		{
			if (CmdList == null)
			{
				throw new ArgumentNullException("CmdList");
			}

			Error = "";
			bool retValue = true;
			char[] delimiters = new char[] { ' ', '\t' };

			int cmdCounter = -1;
			foreach (string cmd in CmdList)
			{
				cmdCounter++;
				if (cmd.Trim(delimiters).StartsWith("%"))
				{
					bool cmdUnknown = true;
					foreach (MetaCmd metaCmd in _metaCmdList)
					{
						// The first matching command wins, so order in _metaCmdList decides ties.
						if (metaCmd.IsCmd(cmd))
						{
							cmdUnknown = false;
							if (!metaCmd.Parse(cmd))
							{
								Error += "Kommando " + metaCmd.Name + "\r\n";
								// Position is the zero-based index in CmdList, counting non-meta
								// lines too.
								Error += String.Format("Position {0}\r\n", cmdCounter);
								Error += metaCmd.SyntaxError + "\r\n";
								retValue = false;
							}
							break;
						}
					}

					if (cmdUnknown)
					{
						Error += "Kommando " + cmd + " unbekannt!\r\n";
						Error += String.Format("Position {0}\r\n", cmdCounter);
						retValue = false;
					}
				}
			}

			return retValue;
		}
	}
}

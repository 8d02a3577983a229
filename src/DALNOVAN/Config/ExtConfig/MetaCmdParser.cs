/*
 * Checks the meta command lines of a settings section. Each line whose text, after trimming spaces
 * and tabs, starts with "%" goes to the first registered MetaCmd whose IsCmd accepts it, and that
 * object parses it. Subclasses fill _metaCmdList in their constructors; callers set CmdList, call
 * Parse and read Error. MetaVersionParser checks the version line of the META section against
 * DisplayVersion with XC4VersionChecker.
 */
using System;
using System.Collections.Generic;
using DALNOVAN.Evaluation;
using DALNOVAN.IO;

namespace DALNOVAN.Config.ExtConfig
{
	internal abstract class MetaCmdParser
	{
		/// <summary>
		/// Holds one instance per command kind, shared by all lines. For WaitMetaCmd and
		/// TimeMetaCpuCmd, a later line of the same kind replaces the arguments parsed from an
		/// earlier one.
		/// </summary>
		protected List<MetaCmd> _metaCmdList = new List<MetaCmd>();

		public MetaCmdParser()
		{
			Error = "";
		}

		public List<string> CmdList { get; set; }
		public string Error { get; protected set; }

		public virtual bool Parse()
		{
			if (CmdList == null)
			{
				throw new ArgumentNullException("CmdList");
			}

			Error = "";
			bool retValue = true;
			char[] delimiters = new char[] { ' ', '\t' };

			// Counts every line, not only meta lines, so the position is the zero-based index in
			// CmdList. For ["A", "%foo"] the unknown command is reported at position 1.
			int cmdCounter = -1;
			// Parsing continues after a failure, so Error collects every failing line in one pass.
			foreach (string cmd in CmdList)
			{
				cmdCounter++;
				if (cmd.Trim(delimiters).StartsWith("%"))
				{
					bool cmdUnknown = true;
					foreach (MetaCmd metaCmd in _metaCmdList)
					{
						if (metaCmd.IsCmd(cmd))
						{
							cmdUnknown = false;
							if (!metaCmd.Parse(cmd))
							{
								Error += "Kommando " + metaCmd.Name + "\r\n";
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

	/// <summary>
	/// The meta commands of a CPU section: %date, %time [offset], %wait n.
	/// </summary>
	internal class CpuMetaCmdParser : MetaCmdParser
	{
		public CpuMetaCmdParser()
		{
			_metaCmdList.Add(new DateMetaCpuCmd());
			_metaCmdList.Add(new TimeMetaCpuCmd());
			_metaCmdList.Add(new WaitMetaCmd());
		}
	}

	/// <summary>
	/// The meta commands of an ETH section: %date, %wait n.
	/// </summary>
	internal class EthMetaCmdParser : MetaCmdParser
	{
		public EthMetaCmdParser()
		{
			_metaCmdList.Add(new DateMetaEthCmd());
			_metaCmdList.Add(new WaitMetaCmd());
		}
	}

	/// <summary>
	/// "Version &lt;min&gt;" of the META section: the display must have that version or a newer
	/// one. Not checked while the display version is unknown (empty).
	/// </summary>
	internal class MetaVersionParser : MetaCmd
	{
		public MetaVersionParser(string name, string prefix)
			: base(name, prefix)
		{
			DisplayVersion = "";
		}

		public string DisplayVersion { get; set; }

		public override bool Parse(string cmd)
		{
			if (!base.Parse(cmd)) { return false; }

			string[] args = GetArgs(cmd);
			if (args.Length != 1)
			{
				this.SyntaxError = "Ungültige Anzahl von Argumenten.";
				return false;
			}

			if (String.IsNullOrEmpty(DisplayVersion))
			{
				return true;
			}

			try
			{
				// With display "1.0" and minimum "2.x", the check stops at the first part as too
				// old, so "x" is never read and the version message is given.
				if (!new XC4VersionChecker(".").Check(DisplayVersion, args[0]))
				{
					this.SyntaxError = String.Format("Die Einstellungen benötigen Version {0}, die Anzeige hat {1}.", args[0], DisplayVersion);
					return false;
				}
			}
			catch (FormatException)
			{
				this.SyntaxError = "Ungültige Versionsnummer " + args[0] + ".";
				return false;
			}
			return true;
		}
	}
}

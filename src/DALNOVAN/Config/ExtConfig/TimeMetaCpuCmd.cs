/*
 * Handles the "%time" meta command of a CPU section. Parse reads an optional offset into
 * TimeOffset. Execute then rewrites the command line into a time command that carries the current
 * local time shifted by ExtTimeOffset and TimeOffset.
 */
using System;
using System.Collections.Generic;
using DALNOVAN.CmdInterface.CPU;
using DALNOVAN.IO;

namespace DALNOVAN.Config.ExtConfig
{
	internal class TimeMetaCpuCmd : MetaCmd
	{
		private string[] _args = new string[] { };
		public TimeMetaCpuCmd()
			: base("time", "%")
		{
			this.ExtTimeOffset = new TimeSpan(0, 0, 0);
			this.TimeOffset = new TimeSpan(0, 0, 0);
		}

		public TimeSpan ExtTimeOffset { get; set; }
		public TimeSpan TimeOffset { get; private set; }

		public override bool Parse(string cmd)
		{
			if (!base.Parse(cmd)) { return false; }

			_args = GetArgs(cmd);
			if (_args.Length == 0)
			{
				this.TimeOffset = new TimeSpan(0);
				return true;
			}
			else if (_args.Length > 1)
			{
				this.SyntaxError = "Üngültige Anzahl von Argumenten.";
				return false;
			}

			int seconds;
			if (Int32.TryParse(_args[0], out seconds))
			{
				// Whole seconds must stay under one day in either direction: 86399 passes, while
				// 86400 or -86400 give Days of 1 or -1 and fail.
				TimeSpan ts = TimeSpan.FromSeconds(seconds);
				if (ts.Days != 0)
				{
					this.SyntaxError = "Zeitspanne größer als 1 Tag.";
					return false;
				}

				this.TimeOffset = ts;
				return true;
			}

			try
			{
				this.TimeOffset = TimeSpan.Parse(_args[0]);
				return true;
			}
			catch (Exception)
			{
				this.SyntaxError = "Ungültiges Zeitformat.";
				return false;
			}
		}

		public override void Execute(List<ComSourceItem> cmdList, int index, out int newIndex)
		{
			base.Execute(cmdList, index, out newIndex);

			DateTime now = DateTime.Now;
			// Only the constructor sets ExtTimeOffset, to zero; any other value comes from
			// outside.
			now = now + this.ExtTimeOffset + this.TimeOffset;
			XC4CpuCmdList.cmdTime.Args = new string[] { XC4CpuCmdList.FormatTime(now) };
			cmdList[index].Content = XC4CpuCmdList.cmdTime.Format();
		}
	}
}

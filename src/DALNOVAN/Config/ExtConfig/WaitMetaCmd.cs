/*
 * Handles the "%wait n" meta command. Parse accepts exactly one integer of zero or more, and
 * Execute turns it into the delay of the preceding list item.
 */
using System;
using System.Collections.Generic;
using DALNOVAN.IO;

namespace DALNOVAN.Config.ExtConfig
{
	internal class WaitMetaCmd : MetaCmd
	{
		private int _waitTime = 0;
		private string[] _args = new string[] { };
		public WaitMetaCmd()
			: base("wait", "%")
		{
		}

		public override bool Parse(string cmd)
		{
			if (!base.Parse(cmd)) { return false; }

			_args = GetArgs(cmd);
			if (_args.Length != 1)
			{
				this.SyntaxError = "Üngültige Anzahl von Argumenten.";
				return false;
			}

			if (!Int32.TryParse(_args[0], out _waitTime))
			{
				this.SyntaxError = "Argument muss eine ganze Zahl >= 0 sein.";
				return false;
			}

			if (_waitTime < 0)
			{
				this.SyntaxError = "Argument muss >=0 sein.";
				return false;
			}

			return true;
		}

		public override void Execute(List<ComSourceItem> cmdList, int index, out int newIndex)
		{
			base.Execute(cmdList, index, out newIndex);

			// For [A, %wait 500, B] at index 1, A.Delay becomes 500, the wait line is removed and
			// newIndex 0 points back at A. At index 0 the list is left as it is.
			if (index > 0)
			{
				cmdList[index - 1].Delay = _waitTime;
				cmdList.RemoveAt(index);
				newIndex = index - 1;
			}
		}
	}
}

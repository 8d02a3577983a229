using System;
using System.Collections.Generic;

namespace DALNOVAN.IO
{
    /// <summary>
    /// A meta command of a settings file: a line of the prefix and the name, then the arguments
    /// after blanks or '=' (e.g. "%wait 500", "Version=2.04.00"), resolved into board commands
    /// before sending.
    /// </summary>
    public abstract class MetaCmd
    {
        private static readonly char[] BLANKS = { ' ', '\t' };
        private readonly string _prefix;

        protected MetaCmd(string name, string prefix)
        {
            Name = name;
            _prefix = prefix;
            SyntaxError = "";
        }

        public string Name { get; private set; }

        public string SyntaxError { get; protected set; }

        /// <summary>
        /// True when the line, leading blanks aside, is this command: the prefix and the name in
        /// any case, followed by the end of the line, a blank or '='.
        /// </summary>
        public bool IsCmd(string cmd)
        {
            string text = cmd.TrimStart(BLANKS);
            string word = _prefix + Name;
            return text.StartsWith(word, StringComparison.OrdinalIgnoreCase)
                && (text.Length == word.Length || " \t=".IndexOf(text[word.Length]) >= 0);
        }

        public virtual bool Parse(string cmd)
        {
            SyntaxError = "";
            if (!IsCmd(cmd))
            {
                SyntaxError = "Kein Kommando " + _prefix + Name + ".";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Resolves the meta command at index; newIndex is the index of the last item it handled.
        /// Throws InvalidOperationException when the command does not parse.
        /// </summary>
        public virtual void Execute(List<ComSourceItem> cmdList, int index, out int newIndex)
        {
            if (!Parse(cmdList[index].Content))
            {
                throw new InvalidOperationException(SyntaxError);
            }
            newIndex = index;
        }

        protected string[] GetArgs(string cmd)
        {
            string args = cmd.Trim(BLANKS).Substring(_prefix.Length + Name.Length).TrimStart(' ', '\t', '=');
            return args.Split(BLANKS, StringSplitOptions.RemoveEmptyEntries);
        }
    }
}

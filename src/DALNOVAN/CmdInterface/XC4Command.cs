using System.Text;

namespace DALNOVAN.CmdInterface
{
    /// <summary>
    /// A command word of the board and the arguments of its next use. Format() gives the command
    /// line: the name followed by each argument after one space, e.g. "set Brightness.AutoMode 1".
    /// </summary>
    public class XC4Command
    {
        public XC4Command(string name, int allowedArgs)
        {
            Name = name;
            AllowedArgs = allowedArgs;
            Args = new string[0];
        }

        public string Name { get; private set; }

        /// <summary>
        /// Number of arguments the command takes.
        /// </summary>
        public int AllowedArgs { get; private set; }

        public string[] Args { get; set; }

        public string Format()
        {
            StringBuilder cmd = new StringBuilder(Name);
            foreach (string arg in Args)
            {
                cmd.Append(' ').Append(arg);
            }
            return cmd.ToString();
        }
    }
}

namespace DALNOVAN.CmdInterface
{
    /// <summary>
    /// A parameter of the board's parameter store: its name and its value as text.
    /// </summary>
    public class XC4Parameter
    {
        public XC4Parameter(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }
        public string Value { get; set; }
    }

    /// <summary>
    /// A value read from the board, with the command word that read it.
    /// </summary>
    public class XC4ReadParam : XC4Parameter
    {
        public XC4ReadParam(string readCmd, string name, string value)
            : base(name, value)
        {
            ReadCmd = readCmd;
        }

        public string ReadCmd { get; set; }
    }
}

namespace DALNOVAN.CmdInterface.CPU
{
    /// <summary>
    /// Admin parameters of a CPU with V1 firmware, read with the sys command; their names carry
    /// the prefix "sys." (e.g. "sys.IdNumber", "sys.NumCell2.NumCellSize").
    /// </summary>
    public class XC4AdminParamHandlerV1 : XC4ParamHandler
    {
        public enum Params { IdNumber, EnableAmbient }
        public enum NumCellParams { NumCellSize }
        public enum GenericNumCellParams { TextNumCell }
        public enum GenericExtendedParams { InfoExtended }

        public const int EXTENDED_INFOS = 2;

        public XC4AdminParamHandlerV1()
            : base("sys.")
        {
            NumOfCellsDigits = 8;

            AddParams(typeof(Params), -1);
            AddParams(typeof(NumCellParams), NumOfCellsDigits);
            AddParams(typeof(GenericNumCellParams), NumOfCellsDigits);
            AddParams(typeof(GenericExtendedParams), EXTENDED_INFOS);
        }

        /// <summary>
        /// Number of numeric display cells.
        /// </summary>
        public int NumOfCellsDigits { get; set; }

        public XC4Parameter GetParam(Params param)
        {
            return GetParam(param, -1);
        }

        public XC4Parameter GetNumCellParam(NumCellParams param, int index)
        {
            return GetParam(param, index);
        }

        public XC4Parameter GetGenericNumCellParam(GenericNumCellParams param, int index)
        {
            return GetParam(param, index);
        }

        public XC4Parameter GetGenericExtendedParam(GenericExtendedParams param, int index)
        {
            return GetParam(param, index);
        }
    }
}

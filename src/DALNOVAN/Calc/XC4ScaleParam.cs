namespace DALNOVAN.Calc
{
    /// <summary>
    /// Used DALNOVAN device parameters, calculated from plant parameters
    /// </summary>
    class XC4ScaleParam
    {
        public int ScaleFactor { get; set; }
        public int ShiftNum { get; set; }
        public int Offset { get; set; }
    }
}

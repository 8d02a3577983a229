using DALNOVAN.CmdInterface.CPU;
using DALNOVAN.CmdInterface.ETH;

namespace DALNOVAN.CmdInterface
{
    /// <summary>
    /// The parameter handlers for one CPU parameter version and the allocation of E-fields during
    /// one settings generation. CPU firmware 2.x and later uses the V2 parameter set, older
    /// firmware V1; each set is created once, on first use.
    /// </summary>
    public class XC4GlobalParams
    {
        private const int FIRST_V2_MAJOR_VERSION = 2;

        private static XC4GlobalParams _globalParamsV1;
        private static XC4GlobalParams _globalParamsV2;

        private readonly int _efieldCount;
        private int _efieldIndex;

        private XC4GlobalParams(XC4ParamHandler userParams, XC4ParamHandler adminParams, int efieldCount)
        {
            UserParamHandler = userParams;
            AdminParamHandler = adminParams;
            EthModuleParamHandler = new EthModuleParamHandler();
            _efieldCount = efieldCount;
        }

        public XC4ParamHandler UserParamHandler { get; set; }
        public XC4ParamHandler AdminParamHandler { get; set; }
        public EthModuleParamHandler EthModuleParamHandler { get; set; }

        /// <summary>
        /// Hands out the next free E-field, or -1 when none is left. The last E-field is kept
        /// back: the module disablers point unused inputs at it.
        /// </summary>
        public int NextEfieldIndex
        {
            get { return (_efieldIndex < _efieldCount - 1) ? _efieldIndex++ : -1; }
        }

        public void ResetEfieldIndex()
        {
            _efieldIndex = 0;
        }

        public void SetEfieldIndex(int index)
        {
            _efieldIndex = index;
        }

        /// <summary>
        /// The parameters for a CPU version such as "2.04.00"; a version that does not start with
        /// a number counts as current (V2).
        /// </summary>
        public static XC4GlobalParams GetGlobalParams(string cpuVersion)
        {
            int major;
            if (cpuVersion != null && int.TryParse(cpuVersion.Split('.')[0].Trim(), out major) && major < FIRST_V2_MAJOR_VERSION)
            {
                if (_globalParamsV1 == null)
                {
                    XC4UserParamHandlerV1 userParams = new XC4UserParamHandlerV1();
                    _globalParamsV1 = new XC4GlobalParams(userParams, new XC4AdminParamHandlerV1(), userParams.EFields);
                }
                return _globalParamsV1;
            }

            if (_globalParamsV2 == null)
            {
                XC4UserParamHandlerV2 userParams = new XC4UserParamHandlerV2();
                _globalParamsV2 = new XC4GlobalParams(userParams, new XC4AdminParamHandlerV2(), userParams.EFields);
            }
            return _globalParamsV2;
        }
    }
}

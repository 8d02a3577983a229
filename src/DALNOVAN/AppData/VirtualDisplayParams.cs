using System;
using DALNOVAN.CmdInterface;
using DALNOVAN.CmdInterface.ETH;
using DALNOVAN.Config.Builder;

namespace DALNOVAN.AppData
{
    /// <summary>
    /// The parameter values of the virtual display: texts of NAME=VALUE lines (one parameter a
    /// line, admin names with "sys."), copied into the handlers in place of a read.
    /// </summary>
    public class VirtualDisplayParams
    {
        protected string VirtualCpuUserParams { get; set; }
        protected string VirtualCpuAdminParams { get; set; }
        protected string VirtualEthUserParams { get; set; }

        public XC4ParamHandler CpuUserParams { get; set; }
        public XC4ParamHandler CpuAdminParams { get; set; }
        public EthModuleParamHandler EthUserParams { get; set; }

        public void GetCpuUserParams()
        {
            SetValues(CpuUserParams, VirtualCpuUserParams);
        }

        public void GetCpuAdminParams()
        {
            SetValues(CpuAdminParams, VirtualCpuAdminParams);
        }

        public void GetEthUserParams()
        {
            SetValues(EthUserParams, VirtualEthUserParams);
        }

        /// <summary>
        /// Lines without '=' and names the handler does not know are skipped.
        /// </summary>
        private static void SetValues(XC4ParamHandler handler, string paramText)
        {
            foreach (string line in paramText.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                XC4Parameter value = XC4ParamConverter.StringToXC4Param(line);
                XC4Parameter param = handler.GetParamByName(value.Name);
                if (param != null)
                {
                    param.Value = value.Value;
                }
            }
        }
    }
}

/*
 * Chooses the resource strings for a virtual display's parameters. The Ethernet user parameters
 * are the same for every version, while the CPU user and admin parameters depend on paramVer. Only
 * V1 and V2 are accepted, and any other version throws ArgumentException.
 */
using System;
using DALNOVAN.AppData;

namespace SolarDisplayConfigurator.AppData
{
    class VirtualSolarParams : VirtualDisplayParams
    {
        #region Construction       

        public VirtualSolarParams(ParamVer paramVer)
        {
            VirtualEthUserParams = Properties.Resources.VirtualDispDALNOVAN_Eth;

            if (paramVer == ParamVer.V1)
            {
                VirtualCpuUserParams = Properties.Resources.VirtualDispDALNOVAN_UserV1;
                VirtualCpuAdminParams = Properties.Resources.VirtualDispDALNOVAN_SysV1;
            }
            else if (paramVer == ParamVer.V2)
            {
                VirtualCpuUserParams = Properties.Resources.VirtualDispDALNOVAN_UserV2;
                VirtualCpuAdminParams = Properties.Resources.VirtualDispDALNOVAN_SysV2;
            }
            else
            {
                throw new ArgumentException("Unsupported ParamVer");
            }
        }
        #endregion Construction
    }
}

using System.Collections.Generic;

using DALNOVAN.Utility;
using DALNOVAN.Measurement;
using DALNOVAN.Comm;
using DALNOVAN.CmdInterface;

namespace DALNOVAN.Solar.Inverter
{
  /// <summary>
  /// Inverter source entry that differs from its base only by the display name passed up.
  /// </summary>
  internal class MeteoControlWebLogBasic100Inv : MeteoControlWebLogInv
  {
    public MeteoControlWebLogBasic100Inv(List<SolarInverter> list)
      : base(list, "Meteocontrol WEB'log Basic 100")
    { }
  }
}

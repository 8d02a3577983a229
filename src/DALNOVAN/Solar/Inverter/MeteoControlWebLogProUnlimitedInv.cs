/*
 * A further variant of the same logger family. It hands the inverter list and its own display name
 * to the base constructor and overrides nothing.
 */
using System.Collections.Generic;

using SolarDisplayConfigurator.Inverter;
using DALNOVAN.Measurement;
using DALNOVAN.CmdInterface;

namespace DALNOVAN.Solar.Inverter
{
  internal class MeteoControlWebLogProUnlimitedInv : MeteoControlWebLogInv
  {
    public MeteoControlWebLogProUnlimitedInv(List<SolarInverter> list)
      : base(list, "Meteocontrol WEB'log Pro unlimited")
    { }
  }
}

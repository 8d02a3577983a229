/*
 * Tags the parameter version, V1 or V2, that VirtualSolarParams is built with.
 */
namespace SolarDisplayConfigurator.AppData
{
    public enum ParamVer { V1, V2 }
}

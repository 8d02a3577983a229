using SolarDisplayConfigurator;

namespace DALNOVAN.Config.Converter
{
    /// <summary>
    /// A display field that shows a fixed text (cell text "X&lt;text&gt;").
    /// </summary>
    public class VerboseValue : SysNumDispConfig
    {
        public string Text { get; set; }
    }

    /// <summary>
    /// The intensity mode of a display field (cell text "I=&lt;mode&gt;").
    /// </summary>
    public class IntensityValue : SysNumDispConfig
    {
        public int Mode { get; set; }
    }

    /// <summary>
    /// A display field that shows the temperature of an external sensor (cell text "C=&lt;sensor&gt;").
    /// </summary>
    public class Temperature : SysNumDispConfig
    {
        public int Sensor { get; set; }
    }

    /// <summary>
    /// A display field that shows the humidity of an external sensor (cell text "H=&lt;sensor&gt;").
    /// </summary>
    public class Humidity : SysNumDispConfig
    {
        public int Sensor { get; set; }
    }
}

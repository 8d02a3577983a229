namespace SolarDisplayConfigurator.Protocol
{
    /// <summary>
    /// Low level Solar (fixed format) definitions.
    /// </summary>
    interface ISolarProtFixedPos : ISolarProt
    {
        /// <summary>
        /// nominal peak power of the inverter. This information is needed to send power values smaller than 1 kW in a compatible manner.
        /// </summary>
        double MaxPowerKW { get; }

        /// <summary>
        /// When true, a received telegram must begin with StartString before it is parsed.
        /// </summary>
        bool CheckStartChar { get; }
        string StartString { get; }
        byte EndChar { get; }
        byte DecPoint { get; }
        char FillChar { get; }
        /// <summary>
        /// Fix keeps the decimal point at a fixed position; Var lets its position change from value
        /// to value.
        /// </summary>
        DecPointMode DecMode { get; }
    }

    /// <summary>
    /// Mode of decimal point.
    /// </summary>
    /// <remarks>
    /// The possibility to use a variable position decimal point is not part of the original SOLAR protocol.
    /// It is needed to support specific inverter manufacturers.
    /// </remarks>
    public enum DecPointMode
    {
        /// <summary>
        /// Fixed position decimal point
        /// </summary>
        Fix,
        /// <summary>
        /// Variable position decimal point
        /// </summary>
        Var,
    }
}

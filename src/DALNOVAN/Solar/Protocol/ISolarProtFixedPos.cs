/*
 * Extends a solar protocol with fixed-position frame settings: maximum power in kW, start string
 * and end byte, decimal point, fill character and decimal mode.
 */
#pragma warning disable 1591

namespace DALNOVAN.Solar.Protocol
{
    internal interface ISolarProtFixedPos : ISolarProt
    {
        double MaxPowerKW { get; }

        bool CheckStartChar { get; }
        string StartString { get; }
        byte EndChar { get; }

        byte DecPoint { get; }
        char FillChar { get; }
        DecPointMode DecMode { get; }
    }
}

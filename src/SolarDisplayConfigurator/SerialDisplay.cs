/*
 * Describes a display found on a serial port and builds its channel. For the CPU mode this is a
 * serial link at the stored port and baud rate, or a file channel for a virtual display. Every
 * other mode gets the base result, null. The CPU version falls back on the display version until
 * one is set.
 */
using System;
using DALNOVAN.IO;

namespace SolarDisplayConfigurator
{
    /// <summary>
    /// Klasse Bereitstellung aller Parameter gefundener Display-Geräte
    /// </summary>
    public class SerialDisplay : DisplayDevice
    {
        #region Fields

        private string _comPort;
        private int _baudRate;

        #endregion

        #region Properties

        public string ComPort
        {
            get { return _comPort; }
        }

        public int BaudRate
        {
            get { return _baudRate; }
        }
        #endregion

        #region Constructor

        public SerialDisplay(string version, string comPort, int baudRate, bool ambientEnabled, DispDetectionType detection)
            : base(version, ambientEnabled, detection)
        {
            _comPort = comPort;
            _baudRate = baudRate;
        }

        public override IComChannel GetComChannel(ComMode comMode)
        {
            if (comMode == ComMode.Cpu)
            {
                if (Detection != DispDetectionType.Virtual)
                {
                    // A new serial channel on every call, with the port and baud rate fixed at
                    // construction.
                    return new SerialCom() { PortName = ComPort, BaudRate = BaudRate, RxContinueTout = WizardData.SER_RX_CONTINUE_TOUT };
                }
                else
                {
                    // A virtual display uses the same CPU configuration file as a virtual Ethernet
                    // display.
                    return new FileCom() { FilePath = WizardData.CONFIG_FILE_CPU_PATH };
                }
            }
            else
            {
                return base.GetComChannel(comMode);
            }
        }

        #endregion

        #region Properties

        public override string VerCpu 
        { 
            get
            {
                // Until a CPU version is assigned, the display version stands in; assigning null
                // brings the fallback back.
                if (base.VerCpu != null)
                {
                    return base.VerCpu;
                }
                else
                {
                    return Version;
                }
            }
            set 
            {
                base.VerCpu = value;
            }
        }

        #endregion


    }
}

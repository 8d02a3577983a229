/*
 * Reads board type, brightness correction and device ID from the V2 admin parameters into a
 * SystemParameter. AdminParams must be set before ToSystemParameter; the defaults -1, empty text
 * and -1 mark values that were not read.
 */
using System;
using DALNOVAN.CmdInterface;
using DALNOVAN.CmdInterface.CPU;
using SolarDisplayConfigurator;

namespace DALNOVAN.Config.Converter.V2
{
    /// <summary>
    /// Konvertiert die Systemparameter in einen SystemParameter-Container.
    /// </summary>
    internal class SysParamsConverterV2
    {
        #region Constructors

        public SysParamsConverterV2()
        {
        }

        #endregion

        #region Properties

        public XC4AdminParamHandlerV2 AdminParams { private get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Extrahiert aus den vorhandenen Systemparametern die Parameter für einen SystemParameter-Container.
        /// </summary>
        /// <param name="sysParams">Referenz auf einen SytemParameter-Container</param>
        /// <returns>true, wenn die Systemparameter ausgelesen werden konnte. Ansonsten ist false.</returns>
        public bool ToSystemParameter(out SystemParameter sysParams)
        {
            if (AdminParams == null)
            {
                throw new ArgumentNullException("AdminParams");
            }

            sysParams = new SystemParameter
                            {
                                DeviceID = -1,
                                XCBoardType = "",
                                BrightnessCorrection = -1
                            };

            // If the board type or the device ID cannot be read, the result is false; values read
            // before the failure stay in the out value.
            try
            {
                XC4Parameter xcpar =
                    AdminParams.GetGenericExtendedParam(
                        XC4AdminParamHandlerV2.GenericExtendedParams.InfoExtended, 0);
                sysParams.XCBoardType =
                    XC4UserParamValues.DecodeStringEx(xcpar.Value);

                // The correction is optional: its failure only resets it to -1, and the device ID
                // is still read.
                try
                {
                    // auslesen der Helligkeitskorrektur
                    xcpar = AdminParams.GetGenericExtendedParam(
                            XC4AdminParamHandlerV2.GenericExtendedParams.InfoExtended, 1);
                    // Stored in hundredths, e.g. "95" gives 0.95; the text is parsed as decimal.
                    sysParams.BrightnessCorrection =
                        Convert.ToInt32(xcpar.Value)/100.0;
                }
                catch (Exception)
                {
                    sysParams.BrightnessCorrection = -1.0;
                }

                xcpar = AdminParams.GetParam(XC4AdminParamHandlerV2.Params.IdNumber);
                // Parsed as decimal; non-numeric text throws and makes the whole read false.
                sysParams.DeviceID = Convert.ToInt32(xcpar.Value);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        #endregion
    }
}

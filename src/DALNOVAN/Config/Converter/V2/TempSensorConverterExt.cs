/*
 * Reads the C= and H= cells into temperature and humidity values whose config is an external
 * sensor number. Each valid value is written back by pointing that sensor's channel parameter at a
 * new E-field, which a display field then shows. Reading goes through ReadSensor on the cells
 * found by the base, and writing through AddSensorField. The external reader's enable parameter is
 * prepended only when at least one field was produced.
 */
using System;
using System.Collections.Generic;
using DALNOVAN.CmdInterface;
using DALNOVAN.CmdInterface.CPU;
using DALNOVAN.Config.Builder;
using SolarDisplayConfigurator;

namespace DALNOVAN.Config.Converter.V2
{
    /// <summary>
    /// Reads the "C=" (temperature) and "H=" (humidity) numeric cells, each naming an external sensor,
    /// and writes them back: the external reader is enabled and each sensor value goes through the
    /// next free E-field to its display field.
    /// </summary>
    internal class TempSensorConverterExt : SysNumDispConverterV2
    {
        /// <summary>
        /// Unreadable cells are dropped, but cells with a bad sensor number are kept with Valid
        /// false and an error message.
        /// </summary>
        public void ToTemperature(out Temperature[] values)
        {
            List<Temperature> list = new List<Temperature>();
            foreach (int cell in GetNumCell("C="))
            {
                Temperature value = new Temperature();
                int sensor;
                // Only a returned true adds the value; sensor then holds the parsed number or -1.
                if (ReadSensor(value, cell, "C=", out sensor))
                {
                    value.Sensor = sensor;
                    list.Add(value);
                }
            }
            values = list.ToArray();
        }

        public void ToHumidity(out Humidity[] values)
        {
            List<Humidity> list = new List<Humidity>();
            foreach (int cell in GetNumCell("H="))
            {
                Humidity value = new Humidity();
                int sensor;
                if (ReadSensor(value, cell, "H=", out sensor))
                {
                    value.Sensor = sensor;
                    list.Add(value);
                }
            }
            values = list.ToArray();
        }

        public override List<string> ToXC4UserParameter()
        {
            List<string> cmdList = base.ToXC4UserParameter();
            List<XC4Parameter> list = new List<XC4Parameter>();
            XC4UserParamBuilderV2.UserParams = _userParams;

            // Temperatures are added before humidities, so their parameters come first in the
            // command list.
            if (_wizardData.TempValuesExt != null)
            {
                foreach (Temperature value in _wizardData.TempValuesExt)
                {
                    AddSensorField(list, value, XC4UserParamHandlerV2.RdrExtSensorParams.ChTemperature, value.Sensor);
                }
            }
            if (_wizardData.HumidityValuesExt != null)
            {
                foreach (Humidity value in _wizardData.HumidityValuesExt)
                {
                    AddSensorField(list, value, XC4UserParamHandlerV2.RdrExtSensorParams.ChHumidity, value.Sensor);
                }
            }
            // With no valid field, the reader is left untouched and the list stays empty.
            if (list.Count == 0)
            {
                return cmdList;
            }

            XC4Parameter enable = _userParams.GetRdrExtParam(XC4UserParamHandlerV2.RdrExtParams.Enable);
            enable.Value = XC4UserParamValues.EncodeBool(true);
            // Enable is put first so its set command precedes the sensor settings.
            list.Insert(0, enable);

            XC4ParamConverter.XC4ParamListToSetCmdList(list.ToArray(), cmdList, XC4CpuCmdList.cmdSet);
            return cmdList;
        }

        /// <summary>
        /// The config is the sensor number; it must be below the number of external sensors when
        /// the user parameters are known. A cell that cannot be read is left out.
        /// </summary>
        private bool ReadSensor(SysNumDispConfig value, int cell, string token, out int sensor)
        {
            if (_adminParams == null)
            {
                throw new ArgumentNullException("_adminParams");
            }

            sensor = -1;
            try
            {
                InitSysNumDispConfig(value, cell, token);
            }
            catch (Exception)
            {
                return false;
            }

            // With user parameters known, ExtSensors 2 accepts "0" and "1" but marks "2" invalid;
            // without them any number of 0 or more passes.
            if (int.TryParse(value.Config, out sensor) && sensor >= 0 && (_userParams == null || sensor < _userParams.ExtSensors))
            {
                value.Valid = true;
            }
            else
            {
                value.ErrMsg += "Ungültiger Sensor.\r\n";
            }
            return true;
        }

        private void AddSensorField(List<XC4Parameter> list, SysNumDispConfig value, XC4UserParamHandlerV2.RdrExtSensorParams sensorParam, int sensor)
        {
            if (!value.Valid)
            {
                return;
            }

            // Each valid field takes its own channel; this throws EfieldResourceException when no
            // E-field is free.
            int channel = NextChannel("external sensor");
            XC4Parameter param = _userParams.GetRdrExtSensorParam(sensorParam, sensor);
            param.Value = channel.ToString();
            list.Add(param);
            // The E-field relays the sensor value, and the D-field at the value's cell shows that
            // channel with no dot and no leading zeros.
            list.AddRange(XC4UserParamBuilderV2.EFieldSettings(channel, 1, 0, 0, 0, 0, 0));
            list.AddRange(XC4UserParamBuilderV2.DFieldSettings(value.NumCellIndex, 1, 0, 0, 0, 0, channel, ""));
        }
    }
}

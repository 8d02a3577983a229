/*
 * Modbus protocol description. The constructor registers power, total energy, day energy and a CO2
 * mass derived from the total-energy object. The remaining members supply mode numbers and serial
 * timeouts scaled to the baud rate. All three timeout methods go through SecPerChar, which assumes
 * 11 bits per character.
 */
using System;
using System.Collections.Generic;
using DALNOVAN.Measurement;

namespace DALNOVAN.Solar.Protocol
{
    /// <summary>
    /// Generic Modbus protocol.
    /// It defines variables and methods for the Modbus protocol.
    /// It doesn't provide a Submit function. Therefore it does not do any data collection.
    /// </summary>
    internal class PelmetoModbusV1Prot : ISolarProtModbus
    {

        Dictionary<MeasuredVariableType, MeasuredVariable> _variables = new Dictionary<MeasuredVariableType, MeasuredVariable>();


        public PelmetoModbusV1Prot()
        {
            var power = new SolarProtVarPower(MeasuredVariableType.Power, UnitPower.W, -1, 0);
            _variables.Add(MeasuredVariableType.Power, power);

            var energyTotal = new SolarProtVarEnergy(MeasuredVariableType.EnergyTotal, UnitEnergy.kWh, -1, 0);
            _variables.Add(MeasuredVariableType.EnergyTotal, energyTotal);

            // Day energy uses Wh while total energy uses kWh.
            var energyDay = new SolarProtVarEnergy(MeasuredVariableType.EnergyDay, UnitEnergy.Wh, -1, 0);
            _variables.Add(MeasuredVariableType.EnergyDay, energyDay);

            var co2 = new DerivedVariableMass(MeasuredVariableType.CO2, UnitMass.kg, energyTotal, 1);
            _variables.Add(MeasuredVariableType.CO2, co2);
        }

        #region ISolarProt Members

        public MeasuredVariable GetVariable(MeasuredVariableType varType)
        {
            MeasuredVariable var = null;
            _variables.TryGetValue(varType, out var);

            return var;
        }

        public bool IsExtVariable(MeasuredVariableType varType)
        {
            return false;
        }

        public bool IsIndependentSecondaryVariable(MeasuredVariableType varType)
        {
            return false;
        }

        #endregion



        #region ISolarProtModbus Members

        /// <summary>
        /// Virtual, so a subclass can report other mode values; RtuMode works the same way.
        /// </summary>
        public virtual int AsciiMode
        {
            get 
            {
                return 0;
            }
        }

        public virtual int RtuMode
        {
            get 
            {
                return 4;
            }
        }

        /// <summary>
        /// The result counts units of 1/10000 s. At 9600 baud: 11 / 9600 = 0.0011458 s, times 10000
        /// = 11.458, times 1.5 = 17.19, rounded to 17.
        /// </summary>
        public int GetStartTimeout(int baudrate)
        {
            //ModbusRTU: x > 1,5*B, wobei B = 11 Baudrate
            return (int)Math.Truncate(Math.Round((SecPerChar(baudrate) * 10000) * 1.5, MidpointRounding.AwayFromZero));
        }

        /// <summary>
        /// At 9600 baud: 11.458 * 3.5 = 40.10, rounded to 40.
        /// </summary>
        public int GetFrameTimeout(int baudrate)
        {
            //MobusRTU: x > 3,5 * B (11 Bit),
            return (int)Math.Truncate(Math.Round((SecPerChar(baudrate) * 10000) * 3.5, MidpointRounding.AwayFromZero));
        }

        /// <summary>
        /// Computes exactly the same value as GetStartTimeout.
        /// </summary>
        public int GetCharTimeout(int baudrate)
        {
            //ModbusRTU: x<1,5*B;B=11; Baudrate.
            return (int)Math.Truncate(Math.Round((SecPerChar(baudrate) * 10000) * 1.5, MidpointRounding.AwayFromZero));
        }

        /// <summary>
        /// The baud rate must be positive. Zero makes the factor infinite and the int casts
        /// meaningless, and a negative rate yields negative timeouts.
        /// </summary>
        protected double SecPerChar(int baudrate)
        {
            double factor = 1.0D / baudrate;
            int bitsPerChar = 11;
            // The bits per character are 1 start + 9 for data with parity or 8 without parity + 1 or 2 stop
            return factor * bitsPerChar;

        }



        #endregion

    }
}

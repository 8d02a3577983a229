/*
 * Configures a Modbus Ethernet source for inverters using SunSpec Modbus TCP by overriding the
 * ModbusEthSource base with fixed values. AddInverter and EthSourceName both throw for any solar
 * protocol other than SunSpecModbusTcp, and EthSourceName maps only the MODBUS network protocol to
 * a source name. Power and lifetime energy come from fixed holding-register definitions, while
 * every other measured value returns null.
 */
using System;
using Solar=DALNOVAN.Solar;
using MyException=DALNOVAN.MyException;
using XC4Solar=DALNOVAN.Solar.Inverter;
using SolarDisplayConfigurator;
using DALNOVAN.CmdInterface;


namespace DALNOVAN.Settings.Builder
{
    class AbbPvsEthSource : ModbusEthSource
    {
        public AbbPvsEthSource(EthModuleParamHandler ethModuleParams)
            : base(ethModuleParams)
        {
        }

        /// <summary>
        /// The base class processes the inverter before the protocol check, so a non-SunSpec
        /// parameter has already reached the base when the ArgumentException is thrown.
        /// </summary>
        public override void AddInverter(SolarDisplayConfigurator.EthInverterParam invParam)
        {
            base.AddInverter(invParam);
            if (invParam.SolarProtocol != Solar.Protocol.SolarProtocolType.SunSpecModbusTcp)
            {
                throw new ArgumentException("invParam.SolarProtocol");
            }
        }

        protected override string EthSourceName(SolarDisplayConfigurator.EthInverterParam invParam)
        {
            if (invParam == null)
            {
                throw new ArgumentNullException("invParam");
            }
            if (invParam.SolarProtocol != Solar.Protocol.SolarProtocolType.SunSpecModbusTcp)
            {
                throw new ArgumentException("invParam.SolarProtocol");
            }
            if (invParam.NetProtocol == XC4Solar.NetworkProtocolType.MODBUS)
            {
                return "solar_modbus_tcp";
            }
            // Any network protocol other than MODBUS ends here, even after the solar protocol has
            // passed the check above.
            throw new NotImplementedException("SmaInverterManager NetProtocol");
        }

        protected override String SourceName
        {
            get { return "AbbPvs"; }
        }

        protected override String UnitID
        {
            get { return "1"; }
        }

        protected override String RegisterOrder
        {
            get { return "high"; }
        }

        protected override ModbusValue PowerVal
        {
            // Each read builds a new definition: two registers starting at 40084, read with Modbus
            // function code 3 (read holding registers), decoded as a signed SunSpec value in W
            // with no decimal shift.
            get { return new ModbusValue { Name = "POWER", RegAdr = "40084", RegCount = "2", DataType = "SINT16SUNSPEC", DecimalFactor = "0", Unit = "W", FunctionCode = "3" }; }
        }

        protected override ModbusValue EnergyVal
        {
            // Lifetime energy spans three registers starting at 40094 and is decoded as an
            // unsigned SunSpec value in Wh.
            get { return new ModbusValue { Name = "E_LIFE", RegAdr = "40094", RegCount = "3", DataType = "UINT32SUNSPEC", DecimalFactor = "0", Unit = "Wh", FunctionCode = "3" }; }
        }

        protected override ModbusValue EDayVal
        {
            get { return null; }
        }

        protected override ModbusValue IntSolarVal
        {
            get { return null; }
        }

        protected override ModbusValue TmpAmbientVal
        {
            get { return null; }
        }

        protected override ModbusValue TmpModuleVal
        {
            get { return null; }
        }

        protected override ModbusValue WindVelocityVal
        {
            get { return null; }
        }
    }
}

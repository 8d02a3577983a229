/*
 * Defines the Modbus TCP source for JanitzaModbusTcp devices, using its own converter name, unit
 * ID 1 and high register order. Only POWER and E_LIFE are defined, both as two-register FLOAT
 * values, so ModbusEthSource writes two fields per source.
 */
using System;
using DALNOVAN.CmdInterface;
using DALNOVAN.Solar.Inverter;
using DALNOVAN.Solar.Protocol;

namespace DALNOVAN.Settings.Builder
{
    class JanitzaModbusTcpEthSource : ModbusEthSource
    {
        public JanitzaModbusTcpEthSource(EthModuleParamHandler ethModuleParams)
            : base(ethModuleParams)
        {
        }

        public override void AddInverter(SolarDisplayConfigurator.EthInverterParam invParam)
        {
            base.AddInverter(invParam);
            if (invParam.SolarProtocol != SolarProtocolType.JanitzaModbusTcp)
                throw new ArgumentException("invParam.SolarProtocol");
        }

        protected override string EthSourceName(SolarDisplayConfigurator.EthInverterParam invParam)
        {
            if (invParam == null)
                throw new ArgumentNullException("invParam");

            if (invParam.SolarProtocol != SolarProtocolType.JanitzaModbusTcp)
                throw new ArgumentException("invParam.SolarProtocol");

            // MODBUS maps to "solar_modbus_tcp"; any other network protocol throws
            // NotImplementedException.
            if (invParam.NetProtocol == NetworkProtocolType.MODBUS)
                return "solar_modbus_tcp";

            throw new NotImplementedException("JanitzaEthSource NetProtocol");
        }

        protected override string SourceName
        {
            get { return "Janitza-UMG-509"; }
        }

        protected override string UnitID
        {
            get { return "1"; }
        }

        protected override string RegisterOrder
        {
            get { return "high"; }
        }

        protected override ModbusValue PowerVal
        {
            // Becomes field 0, and E_LIFE becomes field 1.
            get { return new ModbusValue() { Name="POWER", RegAdr="19026", RegCount="2", DataType="FLOAT", DecimalFactor="0", Unit="W", FunctionCode="3" }; }
        }

        protected override ModbusValue EnergyVal
        {
            get { return new ModbusValue() { Name = "E_LIFE", RegAdr = "19060", RegCount = "2", DataType = "FLOAT", DecimalFactor = "0", Unit = "Wh", FunctionCode = "3" }; }
        }

        protected override ModbusValue EDayVal
        {
            // With no daily value, the empty closing name lands at field 2, not field 3 as in the
            // three-value sources.
            get { return null;}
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

/*
 * Defines the Modbus TCP source for the FroniusModbusTCP protocol. It supplies a converter name,
 * unit ID 1, high register order and three register descriptions (POWER, E_LIFE, E_DAY), which
 * ModbusEthSource turns into source field parameters. The other four values are null and so
 * produce no fields.
 */
using System;
using DALNOVAN.CmdInterface;
using DALNOVAN.Solar.Inverter;
using DALNOVAN.Solar.Protocol;

namespace DALNOVAN.Settings.Builder
{
    class FroniusModbusTcpEthSource : ModbusEthSource
    {
        public FroniusModbusTcpEthSource(EthModuleParamHandler ethModuleParams)
            : base(ethModuleParams)
        {
        }

        public override void AddInverter(SolarDisplayConfigurator.EthInverterParam invParam)
        {
            base.AddInverter(invParam);
            if (invParam.SolarProtocol != SolarProtocolType.FroniusModbusTCP)
                throw new ArgumentException("invParam.SolarProtocol");
        }

        protected override string EthSourceName(SolarDisplayConfigurator.EthInverterParam invParam)
        {
            if (invParam == null)
                throw new ArgumentNullException("invParam");

            if (invParam.SolarProtocol != SolarProtocolType.FroniusModbusTCP)
                throw new ArgumentException("invParam.SolarProtocol");

            // MODBUS is the only accepted network protocol. It maps to "solar_modbus_tcp", the
            // same name the other Modbus sources here return.
            if (invParam.NetProtocol == NetworkProtocolType.MODBUS)
                return "solar_modbus_tcp";

            throw new NotImplementedException("SmaDataManagerMModbus NetProtocol");
        }

        protected override string SourceName
        {
            get { return "FroniusModbusTcp"; }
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
            // With the fixed field order, this becomes field 0, EnergyVal field 1 and EDayVal
            // field 2, which leaves field 3 for the empty closing name.
            get { return new ModbusValue() { Name="POWER", RegAdr="499", RegCount="2", DataType="UINT32", DecimalFactor="0", Unit="W", FunctionCode="3" };  }
        }

        protected override ModbusValue EnergyVal
        {
            // Spans four registers as UINT64, unlike the two-register UINT32 power value.
            get { return new ModbusValue() { Name = "E_LIFE", RegAdr = "509", RegCount = "4", DataType = "UINT64", DecimalFactor = "0", Unit = "Wh", FunctionCode = "3" }; }
        }

        protected override ModbusValue EDayVal
        {
            get { return new ModbusValue() { Name = "E_DAY", RegAdr = "501", RegCount = "4", DataType = "UINT64", DecimalFactor = "0", Unit = "Wh", FunctionCode = "3" }; }
        }

        /// <summary>
        /// Returning null here and below writes no field and consumes no field index.
        /// </summary>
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

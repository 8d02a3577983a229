/*
 * Defines the Modbus TCP source for HuaweiModbusTcp inverters, using its own converter name, unit
 * ID 0 and high register order. It provides POWER, E_LIFE and E_DAY, each of which ModbusEthSource
 * writes as one field; the four null values add none.
 */
using System;
using DALNOVAN.CmdInterface;
using DALNOVAN.Solar.Inverter;
using DALNOVAN.Solar.Protocol;

namespace DALNOVAN.Settings.Builder
{
    class HuaweiModbusEthSource : ModbusEthSource
    {
        public HuaweiModbusEthSource(EthModuleParamHandler ethModuleParams)
            : base(ethModuleParams)
        {
        }

        public override void AddInverter(SolarDisplayConfigurator.EthInverterParam invParam)
        {
            base.AddInverter(invParam);
            if (invParam.SolarProtocol != SolarProtocolType.HuaweiModbusTcp)
                throw new ArgumentException("invParam.SolarProtocol");
        }

        protected override string EthSourceName(SolarDisplayConfigurator.EthInverterParam invParam)
        {
            if (invParam == null)
                throw new ArgumentNullException("invParam");

            if (invParam.SolarProtocol != SolarProtocolType.HuaweiModbusTcp)
                throw new ArgumentException("invParam.SolarProtocol");

            // Only MODBUS is mapped; any other network protocol throws NotImplementedException.
            if (invParam.NetProtocol == NetworkProtocolType.MODBUS)
                return "solar_modbus_tcp";

            throw new NotImplementedException("SmaModbus NetProtocol");
        }

        protected override string SourceName
        {
            get { return "Huawei SmartLogger"; }
        }

        protected override string UnitID
        {
            // Differs from the other Modbus sources here, which use "1"; this value goes into the
            // UnitId of every field of the source.
            get { return "0"; }
        }

        protected override string RegisterOrder
        {
            get { return "high"; }
        }

        protected override ModbusValue PowerVal
        {
            // All values pass through as strings. Power is SINT32 in kW with DecimalFactor 3,
            // while both energy values below are UINT32 in kWh with DecimalFactor 1.
            get { return new ModbusValue() { Name = "POWER", RegAdr = "40525", RegCount = "2", DataType = "SINT32", DecimalFactor = "3", Unit = "kW", FunctionCode = "3" }; }
        }

        protected override ModbusValue EnergyVal
        {
            get { return new ModbusValue() { Name = "E_LIFE", RegAdr = "40560", RegCount = "2", DataType = "UINT32", DecimalFactor = "1", Unit = "kWh", FunctionCode = "3" }; }
        }

        protected override ModbusValue EDayVal
        {
            // Comes after E_LIFE at field 1, so it takes field 2 and the empty closing name goes
            // to field 3.
            get { return new ModbusValue() { Name = "E_DAY", RegAdr = "40562", RegCount = "2", DataType = "UINT32", DecimalFactor = "1", Unit = "kWh", FunctionCode = "3" }; }
        }

        /// <summary>
        /// Null here and below means no field is written and the field index does not change.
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

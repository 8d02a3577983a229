// SMA TCP: dalnoVan display configuration for SMA inverters

using System;
using System.Windows.Forms;
using DALNOVAN.CmdInterface; // EthModuleParamHandler
using DALNOVAN.Solar.Inverter; // NetworkProtocolType
using System.Xml.XPath;

namespace DALNOVAN.Settings.Builder
{
	/// <summary>
	/// Supplies the SMA-specific constants for the inherited Modbus TCP source: source name, unit
	/// ID, register order and three register definitions.
	/// </summary>
	class SmaModbusEthSource : ModbusEthSource
	{
		public SmaModbusEthSource(EthModuleParamHandler ethModuleParams) : base(ethModuleParams) { }

		//
		// Protocol specific stuff
		// 

		public override void AddInverter(SolarDisplayConfigurator.EthInverterParam invParam)
		{
			// The protocol check comes after the base call, so the exception is raised only after
			// the base has handled invParam.
			base.AddInverter(invParam);

			if (invParam.SolarProtocol != Solar.Protocol.SolarProtocolType.SmaModbusTcp)
				throw new ArgumentException("invParam.SolarProtocol");
		}

		protected override string EthSourceName(SolarDisplayConfigurator.EthInverterParam invParam)
		{
			if (invParam == null)
				throw new ArgumentNullException("invParam");

			if (invParam.SolarProtocol != Solar.Protocol.SolarProtocolType.SmaModbusTcp)
				throw new ArgumentException("invParam.SolarProtocol");

			// Only the MODBUS network protocol yields a source name; any other value reaches the
			// NotImplementedException below.
			if (invParam.NetProtocol == NetworkProtocolType.MODBUS)
			{
				return "solar_modbus_tcp";
			}

			throw new NotImplementedException("SmaModbus NetProtocol");
		}

		protected override string SourceName { get { return "ClusterController"; } }
		protected override string UnitID { get { return "1"; } }
		protected override string RegisterOrder { get { return "high"; } }

		/// <summary>
		/// Each getter builds a new ModbusValue on every access; function code 3 is Modbus "read
		/// holding registers", and SINT32 spans 2 × 16-bit registers.
		/// </summary>
		protected override ModbusValue PowerVal {
			get { return new ModbusValue {Name="POWER", RegAdr="30775", RegCount="2", 
					DataType="SINT32", DecimalFactor="0", Unit="W", FunctionCode="3" }; } }
		/// <summary>
		/// UINT64 needs 4 registers, so 30513 through 30516 end just before E_DAY's start at 30517.
		/// </summary>
		protected override ModbusValue EnergyVal { 
			get { return new ModbusValue {Name="E_LIFE", RegAdr="30513", RegCount="4", 
					DataType="UINT64", DecimalFactor="0", Unit="Wh", FunctionCode="3" }; } }
		protected override ModbusValue EDayVal { 
			get { return new ModbusValue {Name="E_DAY", RegAdr="30517", RegCount="4",
					DataType="UINT64", DecimalFactor="0", Unit="Wh", FunctionCode="3" }; } }


	} // class SmaModbusEthSource

} // namespace DALNOVAN.Settings.Builder

using System;
using SolarDisplayConfigurator.Inverter;
using SolarDisplayConfigurator.Protocol;

using DALNOVAN.CmdInterface;
using DALNOVAN.CmdInterface.ETH;
using DALNOVAN.Config.Builder;
using DALNOVAN.IO;

namespace SolarDisplayConfigurator.ConfigBuilder.ETH
{
    #region Modbus inverter sources

    /// <summary>
    /// Creates DALNOVAN Ethernet sources for inverters of type Rilheva Epi modbus tcp v4.
    /// All inverters of this type use the Cavazzoni combiner box modbus map.
    /// </summary>
    internal class CavazzoniEthSource : ModbusEthSource
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ethModuleParams"></param>
        public CavazzoniEthSource(EthModuleParamHandler ethModuleParams)
            : base(ethModuleParams)
        {
        }

        /// <summary>
        /// Protection against adding inverters with wrong protocol. 
        /// The source is defined for a specific protocol.
        /// </summary>
        ///  <exception cref="System.ArgumentException">Thrown if invParam.SolarProtocol is not type SolarProtocolType.RilhevaEpiModbusTcpV4</exception>
        public override void AddInverter(EthInverterParam invParam)
        {
            // The base class stores the inverter before the protocol is checked, so an inverter of
            // the wrong type is already in the list when the exception is thrown.
            base.AddInverter(invParam);
            if (invParam.SolarProtocol != SolarProtocolType.RilhevaEpiModbusTcpV4)
                throw new System.ArgumentException("invParam.SolarProtocol");
        }

        /// <summary>
        /// This source does not turn on the energy observer; the same holds for every Modbus source
        /// in this file.
        /// </summary>
        public override bool EnableEnergyObserver { get { return false; } }


        /// <summary>
        /// The source name specifies both protocol and network protocol.
        /// </summary>
        protected override string EthSourceName(EthInverterParam invParam)
        {
            if (invParam == null)
                throw new System.ArgumentNullException("invParam");
            if (invParam.SolarProtocol != SolarProtocolType.RilhevaEpiModbusTcpV4)
                throw new System.ArgumentException("invParam.SolarProtocol");

            // Modbus is the only network protocol this source accepts; any other value throws, so
            // the wizard must not offer one.
            if (invParam.NetProtocol == NetworkProtocolType.MODBUS)
                return "solar_modbus_tcp";
            else
                throw new System.NotImplementedException("RilhevaEpiV4EthSource NetProtocol");
        }


        /// <summary>
        /// Name of the source group. Defined here, placed in the base builder.
        /// </summary>
        protected override string SourceName
        {
            // This name is placed in the group built by the base builder and is shown as the
            // source name.
            get { return "Cavazzoni associati"; }
        }

        /// <summary>
        /// Power Modbus value.
        /// </summary>
        protected override ModbusValue PowerVal
        {
            get
            {
                // Power is read with function code 4 from two registers at 276, as a float with
                // the high register first, and is given in kW.
                return new ModbusValue()
                {
                    Name = "POWER",
                    RegAdr = "276",
                    RegCount = "2",
                    DataType = "FLOAT",
                    DecimalFactor = "3",
                    Unit = "kW",
                    FunctionCode = "4",
                    RegisterOrder = "high"
                };
            }
        }

        /// <summary>
        /// Energy Modbus value.
        /// </summary>
        protected override ModbusValue EnergyVal
        {
            get
            {
                // Lifetime energy is read with function code 4 as a UINT32 over two registers at
                // 412, high register first, in kWh.
                return new ModbusValue()
                {
                    Name = "E_LIFE",
                    RegAdr = "412",
                    RegCount = "2",
                    DataType = "UINT32",
                    DecimalFactor = "1",
                    Unit = "kWh",
                    FunctionCode = "4",
                    RegisterOrder = "high"
                };
            }
        }

        /// <summary>
        /// Energy day Modbus value. Returns null if not supported.
        /// </summary>
        protected override ModbusValue EDayVal
        {
            // A null value tells the base builder that this map has no daily energy value; the
            // other null values below mean the same for their own value.
            get { return null; }
        }

        /// <summary>
        /// Internal solar Modbus value. Returns null if not supported.
        /// </summary>
        protected override ModbusValue IntSolarVal
        {
            get { return null; }
        }

        /// <summary>
        /// Ambient temperate Modbus value. Returns null if not supported.
        /// </summary>
        protected override ModbusValue TmpAmbientVal
        {
            get { return null; }
        }

        /// <summary>
        /// Module temperate Modbus value. Returns null if not supported.
        /// </summary>
        protected override ModbusValue TmpModuleVal
        {
            get { return null; }
        }

        /// <summary>
        /// Wind velocity Modbus value. Returns null if not supported.
        /// </summary>
        protected override ModbusValue WindVelocityVal
        {
            get { return null; }
        }
    }

    /// <summary>
    /// Creates DALNOVAN Ethernet sources for inverters of type SMA data manager M modbus.
    /// </summary>
    internal class SmaDataManagerMEthSource : ModbusEthSource
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ethModuleParams"></param>
        public SmaDataManagerMEthSource(EthModuleParamHandler ethModuleParams)
            : base(ethModuleParams)
        {
        }

        /// <summary>
        /// Protection against adding inverters with wrong protocol. 
        /// The source is defined for a specific protocol.
        /// </summary>
        ///  <exception cref="System.ArgumentException">Thrown if invParam.SolarProtocol is not type SolarProtocolType.SmaDataManagerMModbus</exception>
        public override void AddInverter(EthInverterParam invParam)
        {
            // The base class stores the inverter before the protocol is checked, so a rejected
            // inverter has already been added.
            base.AddInverter(invParam);
            if (invParam.SolarProtocol != SolarProtocolType.SmaDataManagerMModbus)
                throw new System.ArgumentException("invParam.SolarProtocol");
        }

        public override bool EnableEnergyObserver { get { return false; } }


        /// <summary>
        /// The source name specifies both protocol and network protocol.
        /// </summary>
        protected override string EthSourceName(EthInverterParam invParam)
        {
            if (invParam == null)
                throw new System.ArgumentNullException("invParam");
            if (invParam.SolarProtocol != SolarProtocolType.SmaDataManagerMModbus)
                throw new System.ArgumentException("invParam.SolarProtocol");

            if (invParam.NetProtocol == NetworkProtocolType.MODBUS)
                return "solar_modbus_tcp";
            else
                throw new System.NotImplementedException("SmaDataManagerMModbus NetProtocol");
        }


        /// <summary>
        /// Name of the source group. Defined here, placed in the base builder.
        /// </summary>
        protected override string SourceName
        {
            get { return "SMADataManagerM"; }
        }

        /// <summary>
        /// Power Modbus value.
        /// </summary>
        protected override ModbusValue PowerVal
        {
            get
            {
                // Power is read as a signed 32-bit value over two holding registers (function code
                // 3) at 30775, in W.
                return new ModbusValue()
                {
                    Name = "POWER",
                    RegAdr = "30775",
                    RegCount = "2",
                    DataType = "SINT32",
                    DecimalFactor = "0",
                    Unit = "W",
                    FunctionCode = "3",
                    RegisterOrder = "high"
                };
            }
        }

        /// <summary>
        /// Energy Modbus value.
        /// </summary>
        protected override ModbusValue EnergyVal
        {
            get
            {
                // Lifetime energy is a UINT64 over four registers at 30513, so it is in Wh and
                // needs no scaling.
                return new ModbusValue()
                {
                    Name = "E_LIFE",
                    RegAdr = "30513",
                    RegCount = "4",
                    DataType = "UINT64",
                    DecimalFactor = "0",
                    Unit = "Wh",
                    FunctionCode = "3",
                    RegisterOrder = "high"
                };
            }
        }

        /// <summary>
        /// Energy day Modbus value. Returns null if not supported.
        /// </summary>
        protected override ModbusValue EDayVal
        {
            get { return null; }
        }

        /// <summary>
        /// Internal solar Modbus value. Returns null if not supported.
        /// </summary>
        protected override ModbusValue IntSolarVal
        {
            get { return null; }
        }

        /// <summary>
        /// Ambient temperate Modbus value. Returns null if not supported.
        /// </summary>
        protected override ModbusValue TmpAmbientVal
        {
            get { return null; }
        }

        /// <summary>
        /// Module temperate Modbus value. Returns null if not supported.
        /// </summary>
        protected override ModbusValue TmpModuleVal
        {
            get { return null; }
        }

        /// <summary>
        /// Wind velocity Modbus value. Returns null if not supported.
        /// </summary>
        protected override ModbusValue WindVelocityVal
        {
            get { return null; }
        }
    }


    /// <summary>
    /// Creates DALNOVAN Ethernet sources for inverters of type SMA inverter manager modbus
    /// </summary>
    internal class SmaInverterManagerEthSource : ModbusEthSource
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ethModuleParams"></param>
        public SmaInverterManagerEthSource(EthModuleParamHandler ethModuleParams)
            : base(ethModuleParams)
        {
        }

        /// <summary>
        /// Protection against adding inverters with wrong protocol. 
        /// The source is defined for a specific protocol.
        /// </summary>
        ///  <exception cref="System.ArgumentException">Thrown if invParam.SolarProtocol is not type SolarProtocolType.SunSpecModbusTcp</exception>
        public override void AddInverter(EthInverterParam invParam)
        {
            // This source takes SunSpecModbusTcp inverters, which is the same protocol as
            // SmaStpEthSource and SolarEdgeEthSource; the caller decides which of these three
            // sources an inverter goes to.
            base.AddInverter(invParam);
            if (invParam.SolarProtocol != SolarProtocolType.SunSpecModbusTcp)
                throw new System.ArgumentException("invParam.SolarProtocol");
        }

        public override bool EnableEnergyObserver { get { return false; } }


        /// <summary>
        /// The source name specifies both protocol and network protocol.
        /// </summary>
        protected override string EthSourceName(EthInverterParam invParam)
        {
            if (invParam == null)
                throw new System.ArgumentNullException("invParam");
            if (invParam.SolarProtocol != SolarProtocolType.SunSpecModbusTcp)
                throw new System.ArgumentException("invParam.SolarProtocol");

            if (invParam.NetProtocol == NetworkProtocolType.MODBUS)
                return "solar_modbus_tcp";
            else
                throw new System.NotImplementedException("SmaInverterManager NetProtocol");
        }


        /// <summary>
        /// Name of the source group. Defined here, placed in the base builder.
        /// </summary>
        protected override string SourceName
        {
            get { return "InverterManager"; }
        }

        /// <summary>
        /// Power Modbus value.
        /// </summary>
        protected override ModbusValue PowerVal
        {
            get
            {
                // The SUNSPEC data types read a value together with its scale-factor register,
                // which is why two registers start at 40199 for a 16-bit value.
                return new ModbusValue()
                {
                    Name = "POWER",
                    RegAdr = "40199",
                    RegCount = "2",
                    DataType = "SINT16SUNSPEC",
                    DecimalFactor = "0",
                    Unit = "W",
                    FunctionCode = "3",
                    RegisterOrder = "high"
                };
            }
        }

        /// <summary>
        /// Energy Modbus value.
        /// </summary>
        protected override ModbusValue EnergyVal
        {
            get
            {
                // Three registers are read at 40209: a 32-bit energy value followed by its SunSpec
                // scale factor.
                return new ModbusValue()
                {
                    Name = "E_LIFE",
                    RegAdr = "40209",
                    RegCount = "3",
                    DataType = "SINT32SUNSPEC",
                    DecimalFactor = "0",
                    Unit = "Wh",
                    FunctionCode = "3",
                    RegisterOrder = "high"
                };
            }
        }

        /// <summary>
        /// Energy day Modbus value. Returns null if not supported.
        /// </summary>
        protected override ModbusValue EDayVal
        {
            get { return null; }
        }

        /// <summary>
        /// Internal solar Modbus value. Returns null if not supported.
        /// </summary>
        protected override ModbusValue IntSolarVal
        {
            get { return null; }
        }

        /// <summary>
        /// Ambient temperate Modbus value. Returns null if not supported.
        /// </summary>
        protected override ModbusValue TmpAmbientVal
        {
            get { return null; }
        }

        /// <summary>
        /// Module temperate Modbus value. Returns null if not supported.
        /// </summary>
        protected override ModbusValue TmpModuleVal
        {
            get { return null; }
        }

        /// <summary>
        /// Wind velocity Modbus value. Returns null if not supported.
        /// </summary>
        protected override ModbusValue WindVelocityVal
        {
            get { return null; }
        }
    }


    /// <summary>
    /// Creates DALNOVAN Ethernet sources for inverters of type SMA defined in the Cluster Controller Modbus map
    /// </summary>
    internal class SmaClusterContollerEthSource : ModbusEthSource
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ethModuleParams"></param>
        public SmaClusterContollerEthSource(EthModuleParamHandler ethModuleParams)
            : base(ethModuleParams)
        {
        }

        /// <summary>
        /// Protection against adding inverters with wrong protocol. 
        /// The source is defined for a specific protocol.
        /// </summary>
        ///  <exception cref="System.ArgumentException">Thrown if invParam.SolarProtocol is not type SolarProtocolType.SmaClusterContollerModbus</exception>
        public override void AddInverter(EthInverterParam invParam)
        {
            base.AddInverter(invParam);
            if (invParam.SolarProtocol != SolarProtocolType.SmaClusterContollerModbus)
                throw new System.ArgumentException("invParam.SolarProtocol");
        }

        public override bool EnableEnergyObserver { get { return false; } }


        /// <summary>
        /// The source name specifies both protocol and network protocol.
        /// </summary>
        protected override string EthSourceName(EthInverterParam invParam)
        {
            if (invParam == null)
                throw new System.ArgumentNullException("invParam");
            if (invParam.SolarProtocol != SolarProtocolType.SmaClusterContollerModbus)
                throw new System.ArgumentException("invParam.SolarProtocol");

            if (invParam.NetProtocol == NetworkProtocolType.MODBUS)
                return "solar_modbus_tcp";
            else
                throw new System.NotImplementedException("SmaClusterControllerModbus NetProtocol");
        }


        /// <summary>
        /// Name of the source group. Defined here, placed in the base builder.
        /// </summary>
        protected override string SourceName
        {
            get { return "ClusterController"; }
        }

        /// <summary>
        /// Power Modbus value.
        /// </summary>
        protected override ModbusValue PowerVal
        {
            get
            {
                // This uses the same power register map as SmaDataManagerMEthSource.
                return new ModbusValue()
                {
                    Name = "POWER",
                    RegAdr = "30775",
                    RegCount = "2",
                    DataType = "SINT32",
                    DecimalFactor = "0",
                    Unit = "W",
                    FunctionCode = "3",
                    RegisterOrder = "high"
                };
            }
        }

        /// <summary>
        /// Energy Modbus value.
        /// </summary>
        protected override ModbusValue EnergyVal
        {
            get
            {
                return new ModbusValue()
                {
                    Name = "E_LIFE",
                    RegAdr = "30513",
                    RegCount = "4",
                    DataType = "UINT64",
                    DecimalFactor = "0",
                    Unit = "Wh",
                    FunctionCode = "3",
                    RegisterOrder = "high"
                };
            }
        }

        /// <summary>
        /// Energy day Modbus value.
        /// </summary>
        protected override ModbusValue EDayVal
        {
            get 
            {
                // Daily energy sits right after lifetime energy: 30513 plus four registers gives
                // 30517.
                return new ModbusValue()
                {
                    Name = "E_DAY",
                    RegAdr = "30517",
                    RegCount = "4",
                    DataType = "UINT64",
                    DecimalFactor = "0",
                    Unit = "Wh",
                    FunctionCode = "3",
                    RegisterOrder = "high"
                };
            }
        }

        /// <summary>
        /// Internal solar Modbus value. Returns null if not supported.
        /// </summary>
        protected override ModbusValue IntSolarVal
        {
            get { return null; }
        }

        /// <summary>
        /// Ambient temperate Modbus value. Returns null if not supported.
        /// </summary>
        protected override ModbusValue TmpAmbientVal
        {
            get { return null; }
        }

        /// <summary>
        /// Module temperate Modbus value. Returns null if not supported.
        /// </summary>
        protected override ModbusValue TmpModuleVal
        {
            get { return null; }
        }

        /// <summary>
        /// Wind velocity Modbus value. Returns null if not supported.
        /// </summary>
        protected override ModbusValue WindVelocityVal
        {
            get { return null; }
        }
    }


    /// <summary>
    /// Builder for the Ethernet sources. Sunny tripower, Sunny Tripower Core1
    /// </summary>
    internal class SmaStpEthSource : ModbusEthSource
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ethModuleParams"></param>
        public SmaStpEthSource(EthModuleParamHandler ethModuleParams)
            : base(ethModuleParams)
        {
        }

        /// <summary>
        /// Protection against adding inverters with wrong protocol. 
        /// The source is defined for a specific protocol.
        /// </summary>
        ///  <exception cref="System.ArgumentException">Thrown if invParam.SolarProtocol is not type SolarProtocolType.SunSpecModbusTcp</exception>
        public override void AddInverter(EthInverterParam invParam)
        {
            base.AddInverter(invParam);
            if (invParam.SolarProtocol != SolarProtocolType.SunSpecModbusTcp)
                throw new System.ArgumentException("invParam.SolarProtocol");
        }

        public override bool EnableEnergyObserver { get { return false; } }


        /// <summary>
        /// The source name specifies both protocol and network protocol.
        /// </summary>
        protected override string EthSourceName(EthInverterParam invParam)
        {
            if (invParam == null)
                throw new System.ArgumentNullException("invParam");
            if (invParam.SolarProtocol != SolarProtocolType.SunSpecModbusTcp)
                throw new System.ArgumentException("invParam.SolarProtocol");

            // The exception text names SmaInverterManager although it is thrown from
            // SmaStpEthSource.
            if (invParam.NetProtocol == NetworkProtocolType.MODBUS)
                return "solar_modbus_tcp";
            else
                throw new System.NotImplementedException("SmaInverterManager NetProtocol");
        }


        /// <summary>
        /// Name of the source group. Defined here, placed in the base builder.
        /// </summary>
        protected override string SourceName
        {
            get { return "SmaStp"; }
        }

        /// <summary>
        /// Power Modbus value.
        /// </summary>
        protected override ModbusValue PowerVal
        {
            get
            {
                // These register settings are the same as SmaInverterManagerEthSource, at 40199
                // and 40209.
                return new ModbusValue()
                {
                    Name = "POWER",
                    RegAdr = "40199",
                    RegCount = "2",
                    DataType = "SINT16SUNSPEC",
                    DecimalFactor = "0",
                    Unit = "W",
                    FunctionCode = "3",
                    RegisterOrder = "high"
                };
            }
        }

        /// <summary>
        /// Energy Modbus value.
        /// </summary>
        protected override ModbusValue EnergyVal
        {
            get
            {
                return new ModbusValue()
                {
                    Name = "E_LIFE",
                    RegAdr = "40209",
                    RegCount = "3",
                    DataType = "SINT32SUNSPEC",
                    DecimalFactor = "0",
                    Unit = "Wh",
                    FunctionCode = "3",
                    RegisterOrder = "high"
                };
            }
        }

        /// <summary>
        /// Energy day Modbus value. Returns null if not supported.
        /// </summary>
        protected override ModbusValue EDayVal
        {
            get { return null; }
        }

        /// <summary>
        /// Internal solar Modbus value. Returns null if not supported.
        /// </summary>
        protected override ModbusValue IntSolarVal
        {
            get { return null; }
        }

        /// <summary>
        /// Ambient temperate Modbus value. Returns null if not supported.
        /// </summary>
        protected override ModbusValue TmpAmbientVal
        {
            get { return null; }
        }

        /// <summary>
        /// Module temperate Modbus value. Returns null if not supported.
        /// </summary>
        protected override ModbusValue TmpModuleVal
        {
            get { return null; }
        }

        /// <summary>
        /// Wind velocity Modbus value. Returns null if not supported.
        /// </summary>
        protected override ModbusValue WindVelocityVal
        {
            get { return null; }
        }
    }


    /// <summary>
    /// Builder for the Ethernet sources. SolarEdge native Modbus implementation.
    /// </summary>
    internal class SolarEdgeEthSource : ModbusEthSource
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ethModuleParams"></param>
        public SolarEdgeEthSource(EthModuleParamHandler ethModuleParams)
            : base(ethModuleParams)
        {
        }

        /// <summary>
        /// Protection against adding inverters with wrong protocol. 
        /// The source is defined for a specific protocol.
        /// </summary>
        ///  <exception cref="System.ArgumentException">Thrown if invParam.SolarProtocol is not type SolarProtocolType.SunSpecModbusTcp</exception>
        public override void AddInverter(EthInverterParam invParam)
        {
            base.AddInverter(invParam);
            if (invParam.SolarProtocol != SolarProtocolType.SunSpecModbusTcp)
                throw new System.ArgumentException("invParam.SolarProtocol");
        }

        public override bool EnableEnergyObserver { get { return false; } }


        /// <summary>
        /// The source name specifies both protocol and network protocol.
        /// </summary>
        protected override string EthSourceName(EthInverterParam invParam)
        {
            if (invParam == null)
                throw new System.ArgumentNullException("invParam");
            if (invParam.SolarProtocol != SolarProtocolType.SunSpecModbusTcp)
                throw new System.ArgumentException("invParam.SolarProtocol");

            if (invParam.NetProtocol == NetworkProtocolType.MODBUS)
                return "solar_modbus_tcp";
            else
                throw new System.NotImplementedException("SolarEdgeEthSource NetProtocol");
        }


        /// <summary>
        /// Name of the source group. Defined here, placed in the base builder.
        /// </summary>
        protected override string SourceName
        {
            get { return "SolarEdge"; }
        }

        /// <summary>
        /// Power Modbus value.
        /// </summary>
        protected override ModbusValue PowerVal
        {
            get 
            {
                // SolarEdge puts power at 40083, so the SunSpec model starts at a different offset
                // than the SMA maps at 40199.
                return new ModbusValue()
                {
                    Name = "POWER",
                    RegAdr = "40083",
                    RegCount = "2",
                    DataType = "SINT16SUNSPEC",
                    DecimalFactor = "0",
                    Unit = "W",
                    FunctionCode = "3",
                    RegisterOrder = "high"
                };
            }
        }

        /// <summary>
        /// Energy Modbus value.
        /// </summary>
        protected override ModbusValue EnergyVal
        {
            get 
            {
                // Energy is unsigned with a scale factor, so three registers are read: two for the
                // value and one for the factor.
                return new ModbusValue()
                {
                    Name = "E_LIFE",
                    RegAdr = "40093",
                    RegCount = "3",
                    DataType = "UINT32SUNSPEC",
                    DecimalFactor = "0",
                    Unit = "Wh",
                    FunctionCode = "3",
                    RegisterOrder = "high"
                };
            }
        }

        /// <summary>
        /// Energy day Modbus value. Returns null if not supported.
        /// </summary>
        protected override ModbusValue EDayVal
        {
            get { return null; }
        }

        /// <summary>
        /// Internal solar Modbus value. Returns null if not supported.
        /// </summary>
        protected override ModbusValue IntSolarVal
        {
            get { return null; }
        }

        /// <summary>
        /// Ambient temperate Modbus value. Returns null if not supported.
        /// </summary>
        protected override ModbusValue TmpAmbientVal
        {
            get { return null; }
        }

        /// <summary>
        /// Module temperate Modbus value. Returns null if not supported.
        /// </summary>
        protected override ModbusValue TmpModuleVal
        {
            get { return null; }
        }

        /// <summary>
        /// Wind velocity Modbus value. Returns null if not supported.
        /// </summary>
        protected override ModbusValue WindVelocityVal
        {
            get { return null; }
        }
    }

    #endregion
}

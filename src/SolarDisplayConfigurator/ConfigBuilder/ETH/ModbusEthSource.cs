/*
 * Base for register-based sources on Modbus TCP. It turns each stored ModbusTcpInverterParam into
 * generic source parameters plus one field block per register value. GetParams walks the source
 * indices and calls EthInverterToSource and then ModbusToSource for each inverter. ModbusToSource
 * asks the subclass getters in a fixed order, and ModbusValueToSource turns each non-null
 * ModbusValue into nine field parameters. Subclasses supply SourceName and the seven value
 * getters.
 */
using System;
using System.Collections.Generic;
using DALNOVAN.CmdInterface.ETH;
using DALNOVAN.CmdInterface;

namespace SolarDisplayConfigurator.ConfigBuilder.ETH
{
    /// <summary>
    ///   ModbusEthSource used for modbus based inverters (RegisterBased)
    /// </summary>
    abstract class ModbusEthSource : XC4EthSourceBuilder
    {
        public ModbusEthSource(EthModuleParamHandler ethModuleParams)
            : base(ethModuleParams)
        { }

        /// <summary>
        /// Set by GetParams to the last source index it filled, or -1 when none was filled.
        /// </summary>
        public override int LastUsedSource { get; protected set; }


        public override List<XC4Parameter> GetParams()
        {
            LastUsedSource = -1;

            // Fails before any parameter is built when more inverters are stored than
            // MaxInverterCount allows.
            if (MaxInverterCount() < InverterCount())
            {
                throw new InvalidOperationException("MaxInverterCount <  InverterCount");
            }

            List<XC4Parameter> p = new List<XC4Parameter>();

            int inv = 0;
            // Inverters map to consecutive source indices in list order, and the loop stops at
            // MaxSource or when the list is exhausted. Two inverters with MinSource 1 fill sources
            // 1 and 2.
            for (int src = MinSource; src <= MaxSource; src++)
            {
                if (inv >= _invParamList.Count)
                {
                    break;
                }

                p.AddRange(EthInverterToSource(_invParamList[inv], src));
                // The as-cast relies on AddInverter having rejected every parameter that is not a
                // ModbusTcpInverterParam. The inverter's UnitID becomes the unit ID of all fields
                // of this source.
                p.AddRange(ModbusToSource(src, (_invParamList[inv] as ModbusTcpInverterParam).UnitID));
                // inv is advanced only after both calls, since both read the same list entry.
                inv++;
                LastUsedSource = src;
            }

            return p;
        }


        public override void AddInverter(EthInverterParam invParam)
        {
            // Checked before the base call, so a wrong type never reaches the base class.
            // Subclasses call this first and then test their own solar protocol.
            if ((invParam as ModbusTcpInverterParam) == null)
            {
                throw new ArgumentException("invParam not of type ModbusTcpInverterParam");
            }

            base.AddInverter(invParam);
        }


        /// <summary>
        /// Returns one ConverterType parameter, the field blocks of all non-null values and one
        /// empty Name parameter. With two values the list holds 1 + 2 × 9 + 1 = 20 parameters.
        /// </summary>
        protected List<XC4Parameter> ModbusToSource(int sourceIndex, int unitID)
        {
            List<XC4Parameter> param = new List<XC4Parameter>();

            XC4Parameter p = _ethModuleParams.GetSourceParam(EthModuleParamHandler.SourceParams.ConverterType, sourceIndex);
            p.Value = SourceName;
            param.Add(p);


            // fieldIndex advances only when a value produced parameters, so null getters leave no
            // gaps. For example, power, energy and a null day value give fields 0 and 1.
            int fieldIndex = 0;
            List<XC4Parameter> l;

            // The getter order fixes the field numbers: Power, Energy, EDay, IntSolar, TmpAmbient,
            // TmpModule, WindVelocity.
            l = ModbusValueToSource(PowerVal, sourceIndex, fieldIndex, unitID);
            param.AddRange(l);
            if (l.Count > 0)
            {
                fieldIndex++;
            }

            l = ModbusValueToSource(EnergyVal, sourceIndex, fieldIndex, unitID);
            param.AddRange(l);
            if (l.Count > 0)
            {
                fieldIndex++;
            }

            l = ModbusValueToSource(EDayVal, sourceIndex, fieldIndex, unitID);
            param.AddRange(l);
            if (l.Count > 0)
            {
                fieldIndex++;
            }

            l = ModbusValueToSource(IntSolarVal, sourceIndex, fieldIndex, unitID);
            param.AddRange(l);
            if (l.Count > 0)
            {
                fieldIndex++;
            }

            l = ModbusValueToSource(TmpAmbientVal, sourceIndex, fieldIndex, unitID);
            param.AddRange(l);
            if (l.Count > 0)
            {
                fieldIndex++;
            }

            l = ModbusValueToSource(TmpModuleVal, sourceIndex, fieldIndex, unitID);
            param.AddRange(l);
            if (l.Count > 0)
            {
                fieldIndex++;
            }

            l = ModbusValueToSource(WindVelocityVal, sourceIndex, fieldIndex, unitID);
            param.AddRange(l);
            if (l.Count > 0)
            {
                fieldIndex++;
            }

            // add and empty field
            p = _ethModuleParams.GetSourceFieldParam(EthModuleParamHandler.SourceFieldParams.Name, sourceIndex, fieldIndex);
            // The empty Name goes to the first unused index, directly after the last filled field;
            // with three values that is index 3.
            p.Value = "";
            param.Add(p);

            return param;
        }


        /// <summary>
        /// Produces nine parameters for one value, all at the same sourceIndex and fieldIndex.
        /// Their order is Name, UnitId, FuncCode, RegisterAdr, NumOfRegister, DataType,
        /// DecimalFactor, Unit, RegisterOrder.
        /// </summary>
        private List<XC4Parameter> ModbusValueToSource(ModbusValue value, int sourceIndex, int fieldIndex, int unitID)
        {
            List<XC4Parameter> param = new List<XC4Parameter>();

            // An empty list tells ModbusToSource not to advance fieldIndex.
            if (value == null)
            {
                return param;
            }

            // Name
            XC4Parameter p = _ethModuleParams.GetSourceFieldParam(EthModuleParamHandler.SourceFieldParams.Name, sourceIndex, fieldIndex);
            p.Value = value.Name;
            param.Add(p);

            // UnitID
            p = _ethModuleParams.GetSourceFieldParam(EthModuleParamHandler.SourceFieldParams.UnitId, sourceIndex, fieldIndex);
            // The unit ID is written as decimal text from the inverter's integer UnitID.
            p.Value = unitID.ToString();
            param.Add(p);

            // FunctionCode
            p = _ethModuleParams.GetSourceFieldParam(EthModuleParamHandler.SourceFieldParams.FuncCode, sourceIndex, fieldIndex);
            p.Value = value.FunctionCode;
            param.Add(p);

            // RegisterAdr
            p = _ethModuleParams.GetSourceFieldParam(EthModuleParamHandler.SourceFieldParams.RegisterAdr, sourceIndex, fieldIndex);
            p.Value = value.RegAdr;
            param.Add(p);

            // NumOfRegister
            p = _ethModuleParams.GetSourceFieldParam(EthModuleParamHandler.SourceFieldParams.NumOfRegister, sourceIndex, fieldIndex);
            p.Value = value.RegCount;
            param.Add(p);

            // DataType
            p = _ethModuleParams.GetSourceFieldParam(EthModuleParamHandler.SourceFieldParams.DataType, sourceIndex, fieldIndex);
            p.Value = value.DataType;
            param.Add(p);

            // DecimalFactor
            p = _ethModuleParams.GetSourceFieldParam(EthModuleParamHandler.SourceFieldParams.DecimalFactor, sourceIndex, fieldIndex);
            p.Value = value.DecimalFactor;
            param.Add(p);

            // Unit
            p = _ethModuleParams.GetSourceFieldParam(EthModuleParamHandler.SourceFieldParams.Unit, sourceIndex, fieldIndex);
            p.Value = value.Unit;
            param.Add(p);

            // RegisterOrder
            p = _ethModuleParams.GetSourceFieldParam(EthModuleParamHandler.SourceFieldParams.RegisterOrder, sourceIndex, fieldIndex);
            p.Value = value.RegisterOrder;
            param.Add(p);

            return param;
        }

        /// <summary>
        /// Written into the ConverterType parameter of every source this builder fills.
        /// </summary>
        protected abstract string SourceName { get; }

        /// <summary>
        /// Each value getter may return null to leave that value out; ModbusToSource reads each one
        /// once per source.
        /// </summary>
        protected abstract ModbusValue PowerVal { get; }

        protected abstract ModbusValue EnergyVal { get; }

        protected abstract ModbusValue EDayVal { get; }

        protected abstract ModbusValue TmpAmbientVal { get; }

        protected abstract ModbusValue TmpModuleVal { get; }

        protected abstract ModbusValue WindVelocityVal { get; }

        protected abstract ModbusValue IntSolarVal { get; }
    }


    }

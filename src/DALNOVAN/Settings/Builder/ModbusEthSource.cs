/*
 * Base class for Ethernet sources read over Modbus TCP. Subclasses supply a converter name, a unit
 * ID, a register order and up to seven register descriptions. GetParams pairs each source slot
 * with one stored inverter, adds the inherited per-inverter parameters and then this class's
 * Modbus field parameters for that slot, and finally appends the energy-observation switch turned
 * off. The register descriptions are plain strings copied unchanged into parameter values.
 */
using System;
using System.Collections.Generic;
using DALNOVAN.CmdInterface;

namespace DALNOVAN.Settings.Builder
{
    abstract class ModbusEthSource : XC4EthSourceBuilder
    {
        /// <summary>
        /// Written as the ConverterType value of the source.
        /// </summary>
        protected abstract string SourceName { get; }

        /// <summary>
        /// Copied into the UnitId of every field of the source.
        /// </summary>
        protected abstract string UnitID { get; }

        /// <summary>
        /// Copied into the RegisterOrder of every field of the source.
        /// </summary>
        protected abstract string RegisterOrder { get; }

        /// <summary>
        /// A null value means the reading is not offered. Note that the declaration order here
        /// differs from the field order that ModbusToSource uses.
        /// </summary>
        protected abstract ModbusValue PowerVal { get; }
        protected abstract ModbusValue EnergyVal { get; }
        protected abstract ModbusValue EDayVal { get; }        
        protected abstract ModbusValue TmpAmbientVal { get; }
        protected abstract ModbusValue TmpModuleVal { get; }
        protected abstract ModbusValue WindVelocityVal { get; }
        protected abstract ModbusValue IntSolarVal { get; }

        public ModbusEthSource(EthModuleParamHandler ethModuleParams)
            : base(ethModuleParams)
        {
        }

        public override List<XC4Parameter> GetParams()
        {
            // Each slot from MinSource to MaxSource needs exactly one inverter; on a mismatch
            // nothing is built.
            if ((MaxSource - MinSource + 1) != _invParamList.Count)
                throw new InvalidOperationException("Sources != InvCount");

            List<XC4Parameter> paramList = new List<XC4Parameter>();

            int cnt = 0;
            for (int s = MinSource; s <= MaxSource; s++)
            {
                if (cnt >= _invParamList.Count)
                    break;
                // For each slot, the inherited inverter parameters come first, then the Modbus
                // fields for the same slot index.
                paramList.AddRange(EthInverterToSource(_invParamList[cnt++], s));
                paramList.AddRange(ModbusToSource(s));
            }

            paramList.AddRange(EnableObserveEnergy(false)); 

            return paramList;
        }

        /// <summary>
        /// Writes fields in a fixed order: PowerVal, EnergyVal, EDayVal, IntSolarVal,
        /// TmpAmbientVal, TmpModuleVal, WindVelocityVal. A null value adds nothing and does not
        /// advance fieldIndex, so the defined values occupy 0, 1, 2 and so on without gaps. For
        /// example, three defined values give 1 converter parameter + 3 × 9 field parameters + 1
        /// closing name = 29 parameters.
        /// </summary>
        protected List<XC4Parameter> ModbusToSource(int sourceIndex)
        {
            List<XC4Parameter> paramList = new List<XC4Parameter>();
            XC4Parameter param;

            param = _ethModuleParams.GetSourceParam(EthModuleParamHandler.SourceParams.ConverterType, sourceIndex);
            param.Value = SourceName;
            paramList.Add(param);

            List<XC4Parameter> valueParams;
            int fieldIndex = 0;
            valueParams = ModbusValueToSource(PowerVal, sourceIndex, fieldIndex);
            paramList.AddRange(valueParams);
            // The index advances only on a non-empty result, which keeps it dense;
            // ModbusValueToSource returns an empty list exactly when the value is null.
            if (valueParams.Count > 0)
                fieldIndex++;

            valueParams = ModbusValueToSource(EnergyVal, sourceIndex, fieldIndex);
            paramList.AddRange(valueParams);
            if (valueParams.Count > 0)
                fieldIndex++;

            valueParams = ModbusValueToSource(EDayVal, sourceIndex, fieldIndex);
            paramList.AddRange(valueParams);
            if (valueParams.Count > 0)
                fieldIndex++;

            valueParams = ModbusValueToSource(IntSolarVal, sourceIndex, fieldIndex);
            paramList.AddRange(valueParams);
            if (valueParams.Count > 0)
                fieldIndex++;

            valueParams = ModbusValueToSource(TmpAmbientVal, sourceIndex, fieldIndex);
            paramList.AddRange(valueParams);
            if (valueParams.Count > 0)
                fieldIndex++;

            valueParams = ModbusValueToSource(TmpModuleVal, sourceIndex, fieldIndex);
            paramList.AddRange(valueParams);
            if (valueParams.Count > 0)
                fieldIndex++;

            valueParams = ModbusValueToSource(WindVelocityVal, sourceIndex, fieldIndex);
            paramList.AddRange(valueParams);
            if (valueParams.Count > 0)
                fieldIndex++;

            // fieldIndex now equals the number of fields written, so this empty Name goes into the
            // first slot after them, e.g. index 2 when only power and energy exist.
            param = _ethModuleParams.GetSourceFieldParam(EthModuleParamHandler.SourceFieldParams.Name, sourceIndex, fieldIndex);
            param.Value = "";
            paramList.Add(param);

            return paramList;
        }

        /// <summary>
        /// Returns nine parameters, all for the same source and field index, or an empty list for
        /// null. The unit ID and register order come from the subclass, not from the value.
        /// </summary>
        private List<XC4Parameter> ModbusValueToSource(ModbusValue value, int sourceIndex, int fieldIndex)
        {
            List<XC4Parameter> paramList = new List<XC4Parameter>();
            if (value == null)
                return paramList;

            XC4Parameter param;
            
            param = _ethModuleParams.GetSourceFieldParam(EthModuleParamHandler.SourceFieldParams.Name, sourceIndex, fieldIndex);
            param.Value = value.Name;
            paramList.Add(param);

            param = _ethModuleParams.GetSourceFieldParam(EthModuleParamHandler.SourceFieldParams.UnitId, sourceIndex, fieldIndex);
            param.Value = UnitID;
            paramList.Add(param);

            param = _ethModuleParams.GetSourceFieldParam(EthModuleParamHandler.SourceFieldParams.FuncCode, sourceIndex, fieldIndex);
            param.Value = value.FunctionCode;
            paramList.Add(param);

            param = _ethModuleParams.GetSourceFieldParam(EthModuleParamHandler.SourceFieldParams.RegisterAdr, sourceIndex, fieldIndex);
            param.Value = value.RegAdr;
            paramList.Add(param);

            param = _ethModuleParams.GetSourceFieldParam(EthModuleParamHandler.SourceFieldParams.NumOfRegister, sourceIndex, fieldIndex);
            param.Value = value.RegCount;
            paramList.Add(param);

            param = _ethModuleParams.GetSourceFieldParam(EthModuleParamHandler.SourceFieldParams.DataType, sourceIndex, fieldIndex);
            param.Value = value.DataType;
            paramList.Add(param);

            param = _ethModuleParams.GetSourceFieldParam(EthModuleParamHandler.SourceFieldParams.DecimalFactor, sourceIndex, fieldIndex);
            param.Value = value.DecimalFactor;
            paramList.Add(param);

            param = _ethModuleParams.GetSourceFieldParam(EthModuleParamHandler.SourceFieldParams.Unit, sourceIndex, fieldIndex);
            param.Value = value.Unit;
            paramList.Add(param);

            param = _ethModuleParams.GetSourceFieldParam(EthModuleParamHandler.SourceFieldParams.RegisterOrder, sourceIndex, fieldIndex);
            param.Value = RegisterOrder;
            paramList.Add(param);

            return paramList;
        }

    }

    /// <summary>
    /// Register description for one reading. Every member is a string copied verbatim into a field
    /// parameter, so no numeric check happens here.
    /// </summary>
    class ModbusValue
    {
        public string Name { get; set; }
        public string RegAdr { get; set; }
        public string RegCount { get; set; }
        public string DataType { get; set; }
        public string DecimalFactor { get; set; }
        public string Unit { get; set; }
        public string FunctionCode { get; set; }
    }
}

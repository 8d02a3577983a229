using System;

namespace DALNOVAN.Measurement
{
    /// <summary>
    /// A variable the protocol does not deliver itself but that is calculated from another one:
    /// value = source value * Factor (* a factor per source unit, e.g. the CO2 factor), in Unit.
    /// It is no SolarProtocolVariable: it has no E-field of its own, the display reads the
    /// E-field of the source.
    /// </summary>
    public class DerivedVariable : MeasuredVariable
    {
        public DerivedVariable(MeasuredVariableType varType, Enum unit, SolarProtocolVariable source, double factor)
            : base(varType, unit)
        {
            this.Source = source;
            this.Factor = factor;
        }

        public SolarProtocolVariable Source { get; private set; }

        public double Factor { get; private set; }

        /// <summary>
        /// Factor that converts a value in this variable's unit into destUnit.
        /// </summary>
        public double UnitFactor(Enum destUnit)
        {
            return UnitConverter.Factor(this.Unit, destUnit);
        }
    }

    public class DerivedVariableEnergy : DerivedVariable
    {
        public DerivedVariableEnergy(MeasuredVariableType varType, UnitEnergy unit, SolarProtocolVariable source, double factor)
            : base(varType, unit, source, factor)
        {
        }
    }

    public class DerivedVariableMass : DerivedVariable
    {
        public DerivedVariableMass(MeasuredVariableType varType, UnitMass unit, SolarProtocolVariable source, double factor)
            : base(varType, unit, source, factor)
        {
        }
    }

    public class DerivedVariableNone : DerivedVariable
    {
        public DerivedVariableNone(MeasuredVariableType varType, UnitNone unit, SolarProtocolVariable source, double factor)
            : base(varType, unit, source, factor)
        {
        }
    }
}

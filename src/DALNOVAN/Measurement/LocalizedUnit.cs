using System;
using System.Resources;

namespace DALNOVAN.Measurement
{
    /// <summary>
    /// A unit with its display name from the message resources (key strUnit&lt;kind&gt;_&lt;unit&gt;,
    /// e.g. strUnitEnergy_kWh for UnitEnergy.kWh).
    /// </summary>
    public class LocalizedUnit
    {
        public LocalizedUnit(Enum unit, ResourceManager rm)
        {
            this.Unit = unit;
            this.Name = rm.GetString("str" + unit.GetType().Name + "_" + unit.ToString());
        }

        public Enum Unit { get; private set; }

        public string Name { get; private set; }
    }

    /// <summary>
    /// A measured variable type with its display name from the message resources (key
    /// strVarType_&lt;type&gt;, e.g. strVarType_Power).
    /// </summary>
    public class LocalizedMeasuredVariableType
    {
        public LocalizedMeasuredVariableType(MeasuredVariableType variable, ResourceManager rm)
        {
            this.Variable = variable;
            this.Name = rm.GetString("strVarType_" + variable.ToString());
        }

        public MeasuredVariableType Variable { get; private set; }

        public string Name { get; private set; }
    }
}

namespace SolarDisplayConfigurator.ConfigBuilder.ETH
{
    /// <summary>
    ///   Describes a single register based value of a modbus source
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

        /// <summary>
        /// Defaults to empty rather than null when a value does not set it.
        /// </summary>
        public string RegisterOrder { get; set; } = string.Empty;
    }
}

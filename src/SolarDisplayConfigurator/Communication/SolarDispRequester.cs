/*
 * Defines the values a solar display requester supplies after a request. Brightness, network,
 * size, standby, time, date, naming, intensity and system parameters are abstract and left to
 * subclasses. The external temperature and humidity arrays have a default that reports no values,
 * which subclasses may override.
 */
using System.Resources;
using DALNOVAN.Config.Converter;

namespace SolarDisplayConfigurator.Communication
{
    /// <summary>
    /// Ruft alle relevanten Parameter eines DALNOVAN Anzeigegerätes im Solarumfeld ab.
    /// </summary>
    abstract class SolarDispRequester : XC4ParamRequester
    {
        /// <summary>
        /// Initialisiert eine neue Instanz der SolarDispRequester-Klasse.
        /// </summary>
        /// <param name="rmMessage"></param>
        public SolarDispRequester(ResourceManager rmMessage) : base(rmMessage)
        {
        }



        public abstract BrightnessParam Brightness
        { get; protected set; }
        public abstract NetworkParam Network
        { get; protected set; }
        public abstract DispSizeParam DispSize
        { get; protected set; }
        public abstract StandbyParam Standby
        { get; protected set; }
        public abstract DateTimeValue TimeValue
        { get; protected set; }
        public abstract DateTimeValue DateValue
        { get; protected set; }
        public abstract VerboseValue[] VerboseValues
        { get; protected set; }
        public abstract IntensityValue[] IntensityValues
        { get; protected set; }
        public abstract SystemParameter SystemParameter
        { get; protected set; }

        /// <summary>
        /// By default each read returns a new empty array, so adding it to a list adds nothing. The
        /// setter throws InvalidOperationException, so a subclass that stores values has to
        /// override the property.
        /// </summary>
        public virtual Temperature [] TempValuesExt {
            get
            {
                return new Temperature[0];
            }
            protected set
            {
                throw new System.InvalidOperationException();
            }
        }
        /// <summary>
        /// Same default as TempValuesExt: an empty array on read, InvalidOperationException on
        /// write.
        /// </summary>
        public virtual Humidity [] HumidityValuesExt
        {
            get
            {
                return new Humidity[0];
            }
            protected set
            {
                throw new System.InvalidOperationException();
            }
        }
    }
}

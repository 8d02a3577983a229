/*
 * Base class for inverter models. It holds a name, the supported interfaces and solar protocols,
 * and the current selection of each. Setting SelectedInterface or SelectedSolarProtocol checks the
 * value against the supported array, stores it, and then calls a hook. Subclasses use that hook to
 * refresh dependent data, such as the protocol list for the chosen interface.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SolarDisplayConfigurator.Protocol;

namespace SolarDisplayConfigurator.Inverter
{
    public abstract class SolarInverter
    {
        protected InverterInterfaceType[] _supportedInterfaces;
        private InverterInterfaceType _selectedInterface;
        protected SolarProtocolType[] _supportedSolarProtocols;
        protected SolarProtocolType _defSolarProtocol;
        private SolarProtocolType _selectedSolarProtocol;

	#region Properties
        public String Name { get; protected set; }
        /// <summary>
        /// Subclasses must assign _supportedInterfaces before setting this, because the setter's
        /// Contains check reads it. An unsupported value throws ArgumentOutOfRangeException and
        /// leaves the old selection.
        /// </summary>
        public InverterInterfaceType SelectedInterface
        {
            get { return _selectedInterface; }
            set
            {
                if (!_supportedInterfaces.Contains(value)) throw new ArgumentOutOfRangeException("SelectedInterface");
                _selectedInterface = value;
                SelectedInterfaceChanged ();
            }
        }
        public SolarProtocolType[] SupportedSolarProtocols { get { return _supportedSolarProtocols; } }
        public SolarProtocolType DefSolarProtocol { get { return _defSolarProtocol; } }
        /// <summary>
        /// Usable only after a SelectedInterfaceChanged call has filled _supportedSolarProtocols. A
        /// value outside that array throws and is not stored.
        /// </summary>
        public SolarProtocolType SelectedSolarProtocol
        {
            get { return _selectedSolarProtocol; }
            set
            {
                if (!_supportedSolarProtocols.Contains(value)) throw new ArgumentOutOfRangeException("SelectedSolarProtocol");
                _selectedSolarProtocol = value;
                SelectedSolarProtocolChanged();
            }
        }
	#endregion

	#region Methods
	

	protected abstract void SelectedInterfaceChanged();
        protected abstract void SelectedSolarProtocolChanged();

        /// <summary>
        /// The instance is appended to list before the subclass constructor body runs, so at that
        /// point its supported arrays are still unset. A null list skips registration.
        /// </summary>
        public SolarInverter(String name, List<SolarInverter> list)
        {
            Name = name;
            if(list != null)list.Add(this);
        }
        /// <summary>
        /// A linear scan with the same result as Contains on _supportedInterfaces. It returns false
        /// when the interface is not listed.
        /// </summary>
        public bool HasComInterface(InverterInterfaceType inverterInterface)
        {
            for(int i=0;i<_supportedInterfaces.Length;i++)
            {
                if (_supportedInterfaces[i] == inverterInterface) return true;
            }
            return false;
        }
        public virtual bool ExtSensorSupported() { return false; }
	#endregion
    }
}

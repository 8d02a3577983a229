/*
 * Abstract base for an inverter model that holds the interfaces and solar protocols the model
 * supports and the current choice of each. Subclasses fill the protected arrays and the default
 * protocol. The setters accept only values found in those arrays and then call the matching
 * abstract hook so the subclass can react. The constructor can also add each instance to a list
 * the caller supplies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolarDisplayConfigurator;
using DALNOVAN.Solar.Protocol;
using System.Xml.Schema;

namespace DALNOVAN.Solar.Inverter
{
    public abstract class SolarInverter
    {
        protected InverterInterfaceType[] _supportedInterfaces;
        private InverterInterfaceType _selectedInterface;
        protected SolarProtocolType[] _supportedSolarProtocols;
        protected SolarProtocolType _defSolarProtocol;
        private SolarProtocolType _selectedSolarProtocol;

        protected abstract void SelectedInterfaceChanged();
        protected abstract void SelectedSolarProtocolChanged();

        public string Name { get; protected set; }

        public InverterInterfaceType SelectedInterface
        {
            get
            {
                return _selectedInterface;
            }
            set
            {
                // An unsupported value raises ArgumentOutOfRangeException, and the hook runs only
                // after the field is updated. The subclass must set the array first, because
                // Enumerable.Contains on a null array throws ArgumentNullException.
                if(_supportedInterfaces.Contains(value) == false)
                {
                    throw new ArgumentOutOfRangeException("SelectedInterface");
                }

                _selectedInterface = value;
                SelectedInterfaceChanged();
            }
        }
       

        public SolarProtocolType[] SupportedSolarProtocols
        {
            get
            {
                return _supportedSolarProtocols;
            }
        }

        public SolarProtocolType DefSolarProtocol
        {
            get
            {
                return _defSolarProtocol;
            }
        }

        public SolarProtocolType SelectedSolarProtocol
        {
            get
            {
                return _selectedSolarProtocol;
            }
            set
            {
                if(_supportedSolarProtocols.Contains(value) == false)
                {
                    throw new ArgumentOutOfRangeException("SelectedSolarProtocol");
                }

                _selectedSolarProtocol = value;
                SelectedSolarProtocolChanged();
            }
        }

        /// <summary>
        /// The base constructor runs before the subclass constructor body, so the instance is added
        /// to the list before its supported arrays are assigned.
        /// </summary>
        public SolarInverter(string name, List<SolarInverter> list)
        {
            Name = name;
            if(list != null)
            {
                list.Add(this);
            }
        }

        /// <summary>
        /// Performs the same test as the SelectedInterface setter but returns false instead of
        /// throwing.
        /// </summary>
        public bool HasComInterface(InverterInterfaceType inverterInterface)
        {
            for(int i=0; i < _supportedInterfaces.Length; i++)
            {
                if(_supportedInterfaces[i] == inverterInterface)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Defaults to false, and subclasses override it to report support for an external sensor.
        /// </summary>
        public virtual bool ExtSensorSupported()
        {
            return false;
        }
    }
}

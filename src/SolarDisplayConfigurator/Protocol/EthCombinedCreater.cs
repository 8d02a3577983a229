/*
 * Builds one PelmetoEthCombinedProt that represents a group of Ethernet inverters and offers only
 * variables the group can supply. Create stores the list, then InitSolarVariables asks each
 * inverter's protocol for twelve variable types and groups the non-null results by type. One Set
 * method per type then decides whether to add it. Most types need every inverter to supply them,
 * but IntSol, TmpMdul, TmpAmb and WindVel need only one. Each Create call overwrites both fields.
 */
using System;
using System.Collections.Generic;
using DALNOVAN.Measurement;

namespace SolarDisplayConfigurator.Protocol
{
    class EthCombinedCreater
    {
        #region Private Fields   
        /// <summary>
        /// Inverters of the current Create call. The Set methods compare each type's list length
        /// against its Count.
        /// </summary>
        private List<EthInverterParam> _inverterList;
        /// <summary>
        /// Maps each variable type to the variables found for it, at most one per inverter and in
        /// inverter order. A type that no inverter offers has no key.
        /// </summary>
        private Dictionary<MeasuredVariableType, List<MeasuredVariable>> _solarVariables = new Dictionary<MeasuredVariableType, List<MeasuredVariable>>();
        #endregion Private Fields        
        #region Public Methods
        public EthCombinedCreater()
        { 
        }
        /// <summary>
        /// An empty list passes the null check: nothing is collected, every Set method returns
        /// early, and a protocol to which no AddVar call was made is returned. If any inverter's
        /// protocol is not a PelmetoInternalProt, the InvalidOperationException propagates and no
        /// protocol is returned.
        /// </summary>
        public PelmetoEthCombinedProt Create(List<EthInverterParam> inverterList)
        {
            if (inverterList == null)
            {
                throw new ArgumentNullException( "inverterList == null");
            }
            _inverterList = inverterList;
            PelmetoEthCombinedProt solarProt = new PelmetoEthCombinedProt();
            // Must run after _inverterList is assigned, since it reads that list, and before the
            // Set calls, which read the dictionary it fills.
            InitSolarVariables();

            SetPower(solarProt);
            SetEnergyTotal(solarProt);
            SetEnergyYear(solarProt);
            SetEnergyDay(solarProt);
            SetCO2(solarProt);
            SetEtotEquivalent1(solarProt);
            SetEtotEquivalent2(solarProt);
            SetIntSol(solarProt);
            SetTmpModule(solarProt);
            SetTmpAmbient(solarProt);
            SetWindVelocity(solarProt);
            SetPowerConsumed(solarProt);

            return solarProt;
        }
        private void InitSolarVariables()
        {
            // Clearing keeps a reused creator from mixing runs. Without it, two inverters from an
            // earlier call plus two now would give four power entries, which would fail the count
            // check against two.
            _solarVariables.Clear();
            MeasuredVariable measuredVariable;
            foreach (EthInverterParam inv in _inverterList)
            {
                // The protocol object for this inverter's configured protocol. Its variables
                // decide what the combined protocol can offer.
                ISolarProt solarProt = SolarProtocolHandler.Protocol(inv.SolarProtocol);

                // Only PelmetoInternalProt protocols can be combined. Any other protocol aborts
                // the whole build.
                if (!(solarProt is PelmetoInternalProt))
                {
                     throw new InvalidOperationException("Invalid type of inverter SolarProtocol");
                }

                // power
                measuredVariable = solarProt.GetVariable(MeasuredVariableType.Power);
                // A null result means this inverter's protocol lacks the type. Otherwise the
                // variable is appended under its type, and the list is created on first
                // occurrence. The same pattern repeats for every type below.
                if ( measuredVariable != null)
                {
                    if (_solarVariables.ContainsKey(MeasuredVariableType.Power))
                    {
                        _solarVariables[MeasuredVariableType.Power].Add(measuredVariable);
                    }
                    else
                    {
                        _solarVariables.Add(MeasuredVariableType.Power, new List<MeasuredVariable> { measuredVariable });
                    }
                }
                // energyTotal
                measuredVariable = solarProt.GetVariable(MeasuredVariableType.EnergyTotal);
                if ( measuredVariable != null)
                {
                    if (_solarVariables.ContainsKey(MeasuredVariableType.EnergyTotal))
                    {
                        _solarVariables[MeasuredVariableType.EnergyTotal].Add(measuredVariable);
                    }
                    else
                    {
                        _solarVariables.Add(MeasuredVariableType.EnergyTotal, new List<MeasuredVariable> { measuredVariable });
                    }
                }

                // energyYear
                measuredVariable = solarProt.GetVariable(MeasuredVariableType.EnergyYear);
                if (measuredVariable != null)
                {
                    if (_solarVariables.ContainsKey(MeasuredVariableType.EnergyYear))
                    {
                        _solarVariables[MeasuredVariableType.EnergyYear].Add(measuredVariable);
                    }
                    else
                    {
                        _solarVariables.Add(MeasuredVariableType.EnergyYear, new List<MeasuredVariable> { measuredVariable });
                    }
                }
                // energyDay
                measuredVariable = solarProt.GetVariable(MeasuredVariableType.EnergyDay);
                if (measuredVariable != null)
                {
                    if (_solarVariables.ContainsKey(MeasuredVariableType.EnergyDay))
                    {
                        _solarVariables[MeasuredVariableType.EnergyDay].Add(measuredVariable);
                    }
                    else
                    {
                        _solarVariables.Add(MeasuredVariableType.EnergyDay, new List<MeasuredVariable> { measuredVariable });
                    }
                }

                // fetotalco2
                measuredVariable = solarProt.GetVariable(MeasuredVariableType.CO2);
                if (measuredVariable != null)
                {
                    if (_solarVariables.ContainsKey(MeasuredVariableType.CO2))
                    {
                        _solarVariables[MeasuredVariableType.CO2].Add(measuredVariable);
                    }
                    else
                    {
                        _solarVariables.Add(MeasuredVariableType.CO2, new List<MeasuredVariable> { measuredVariable });
                    }
                }
                // E_TOTAL equivalent 1
                measuredVariable = solarProt.GetVariable(MeasuredVariableType.EtotEquivalent_1);
                if (measuredVariable != null)
                {
                    if (_solarVariables.ContainsKey(MeasuredVariableType.EtotEquivalent_1))
                    {
                        _solarVariables[MeasuredVariableType.EtotEquivalent_1].Add(measuredVariable);
                    }
                    else
                    {
                        _solarVariables.Add(MeasuredVariableType.EtotEquivalent_1, new List<MeasuredVariable> { measuredVariable });
                    }
                }

                // E_TOTAL equivalent 2
                measuredVariable = solarProt.GetVariable(MeasuredVariableType.EtotEquivalent_2);
                if (measuredVariable != null)
                {
                    if (_solarVariables.ContainsKey(MeasuredVariableType.EtotEquivalent_2))
                    {
                        _solarVariables[MeasuredVariableType.EtotEquivalent_2].Add(measuredVariable);
                    }
                    else
                    {
                        _solarVariables.Add(MeasuredVariableType.EtotEquivalent_2, new List<MeasuredVariable> { measuredVariable });
                    }
                }

                // intsol
                measuredVariable = solarProt.GetVariable(MeasuredVariableType.IntSol);
                if (measuredVariable != null)
                {
                    if (_solarVariables.ContainsKey(MeasuredVariableType.IntSol))
                    {
                        _solarVariables[MeasuredVariableType.IntSol].Add(measuredVariable);
                    }
                    else
                    {
                        _solarVariables.Add(MeasuredVariableType.IntSol, new List<MeasuredVariable> { measuredVariable });
                    }
                }
                // tmpmdul
                measuredVariable = solarProt.GetVariable(MeasuredVariableType.TmpMdul);
                if (measuredVariable != null)
                {
                    if (_solarVariables.ContainsKey(MeasuredVariableType.TmpMdul))
                    {
                        _solarVariables[MeasuredVariableType.TmpMdul].Add(measuredVariable);
                    }
                    else
                    {
                        _solarVariables.Add(MeasuredVariableType.TmpMdul, new List<MeasuredVariable> { measuredVariable });
                    }
                }
                // tmpamb
                measuredVariable = solarProt.GetVariable(MeasuredVariableType.TmpAmb);
                if (measuredVariable != null)
                {
                    if (_solarVariables.ContainsKey(MeasuredVariableType.TmpAmb))
                    {
                        _solarVariables[MeasuredVariableType.TmpAmb].Add(measuredVariable);
                    }
                    else
                    {
                        _solarVariables.Add(MeasuredVariableType.TmpAmb, new List<MeasuredVariable> { measuredVariable });
                    }
                }
                // windvel
                measuredVariable = solarProt.GetVariable(MeasuredVariableType.WindVel);
                if (measuredVariable != null)
                {
                    if (_solarVariables.ContainsKey(MeasuredVariableType.WindVel))
                    {
                        _solarVariables[MeasuredVariableType.WindVel].Add(measuredVariable);
                    }
                    else
                    {
                        _solarVariables.Add(MeasuredVariableType.WindVel, new List<MeasuredVariable> { measuredVariable });
                    }
                }

                // powerconsumed
                measuredVariable = solarProt.GetVariable(MeasuredVariableType.PowerConsumed);
                if (measuredVariable != null)
                {
                    if (_solarVariables.ContainsKey(MeasuredVariableType.PowerConsumed))
                    {
                        _solarVariables[MeasuredVariableType.PowerConsumed].Add(measuredVariable);
                    }
                    else
                    {
                        _solarVariables.Add(MeasuredVariableType.PowerConsumed, new List<MeasuredVariable> { measuredVariable });
                    }
                }
            }
        }
        /// <summary>
        /// Adds combined power only if every inverter supplies power. With three inverters of which
        /// two offer power, the list holds 2, 2 differs from 3, and power is left out.
        /// </summary>
        private void SetPower(PelmetoEthCombinedProt solarProt)
        {
            if (!_solarVariables.ContainsKey(MeasuredVariableType.Power))
            {
                return;
            }
            List<MeasuredVariable> powerVariables = _solarVariables[MeasuredVariableType.Power];
            if (powerVariables.Count != _inverterList.Count)
            {
                return;
            }
            solarProt.AddVarPower();
        }
        /// <summary>
        /// Applies the same every-inverter rule as power, to the energy total.
        /// </summary>
        private void SetEnergyTotal(PelmetoEthCombinedProt solarProt)
        {
            if (!_solarVariables.ContainsKey(MeasuredVariableType.EnergyTotal))
            {
                return;
            }

            List<MeasuredVariable> energyTotalVariables = _solarVariables[MeasuredVariableType.EnergyTotal];
            if (energyTotalVariables.Count != _inverterList.Count)
            {
                return;
            }
            solarProt.AddVarEnergyTotal();            
        }
        /// <summary>
        /// Yearly energy also requires an entry from every inverter.
        /// </summary>
        private void SetEnergyYear(PelmetoEthCombinedProt solarProt)
        {
            if (!_solarVariables.ContainsKey(MeasuredVariableType.EnergyYear))
            {
                return;
            }

            List<MeasuredVariable> energyYearVariables = _solarVariables[MeasuredVariableType.EnergyYear];
            if (energyYearVariables.Count != _inverterList.Count)
            {
                return;
            }
            solarProt.AddVarEnergyYear();
        }
        /// <summary>
        /// Daily energy needs an entry from every inverter. If at least one entry is not a
        /// FixedPosVariable, the combined protocol gets the variant derived from the energy total;
        /// otherwise it gets the directly read daily energy.
        /// </summary>
        private void SetEnergyDay(PelmetoEthCombinedProt solarProt)
        {
            if (!_solarVariables.ContainsKey(MeasuredVariableType.EnergyDay))
            {
                return;
            }

            List<MeasuredVariable> energyDayVariables = _solarVariables[MeasuredVariableType.EnergyDay];
            if (energyDayVariables.Count != _inverterList.Count)
            {
                return;
            }

            if ( HasDerivedMeasurand(energyDayVariables) )
            {
                solarProt.AddVarEnergyDayDerivedFromEnergyTotal();
            }else{
                solarProt.AddVarEnergyDay();
            }
        }
        /// <summary>
        /// CO2 makes the same choice as daily energy: if any inverter's CO2 is not a
        /// FixedPosVariable, the derived variant is added.
        /// </summary>
        private void SetCO2(PelmetoEthCombinedProt solarProt)
        {
            if (!_solarVariables.ContainsKey(MeasuredVariableType.CO2))
            {
                return;
            }

            List<MeasuredVariable> co2Variables = _solarVariables[MeasuredVariableType.CO2];
            if (co2Variables.Count != _inverterList.Count)
            {
                return;
            }
            if ( HasDerivedMeasurand(co2Variables) )
            {
                solarProt.AddVarCO2DerivedFromEnergyTotal();
            }else{
                solarProt.AddVarCO2();
            }
        }
        /// <summary>
        /// Both energy equivalents use the every-inverter rule and have no derived alternative.
        /// </summary>
        private void SetEtotEquivalent1(PelmetoEthCombinedProt solarProt)
        {
            if (!_solarVariables.ContainsKey(MeasuredVariableType.EtotEquivalent_1))
            {
                return;
            }

            List<MeasuredVariable> etotVariables = _solarVariables[MeasuredVariableType.EtotEquivalent_1];
            if (etotVariables.Count != _inverterList.Count)
            {
                return;
            }
            solarProt.AddVarEtotEq1();
        }
        private void SetEtotEquivalent2(PelmetoEthCombinedProt solarProt)
        {
            if (!_solarVariables.ContainsKey(MeasuredVariableType.EtotEquivalent_2))
            {
                return;
            }

            List<MeasuredVariable> etotVariables = _solarVariables[MeasuredVariableType.EtotEquivalent_2];
            if (etotVariables.Count != _inverterList.Count)
            {
                return;
            }
            solarProt.AddVarEtotEq2();
        }
        /// <summary>
        /// Unlike the energy values, IntSol needs only one inverter: once the key exists the
        /// variable is added, and the list length is not compared with the inverter count.
        /// </summary>
        private void SetIntSol(PelmetoEthCombinedProt solarProt)
        {
            if (!_solarVariables.ContainsKey(MeasuredVariableType.IntSol))
            {
                return;
            }
            List<MeasuredVariable> intSolVariables = _solarVariables[MeasuredVariableType.IntSol];
            solarProt.AddVarIntSolar();
        }
        /// <summary>
        /// Uses the same one-inverter rule as IntSol.
        /// </summary>
        private void SetTmpModule(PelmetoEthCombinedProt solarProt)
        {
            if (!_solarVariables.ContainsKey(MeasuredVariableType.TmpMdul))
            {
                return;
            }
            List<MeasuredVariable> tmpModVariables = _solarVariables[MeasuredVariableType.TmpMdul];
            solarProt.AddVarTmpModule();
        }
        /// <summary>
        /// Uses the same one-inverter rule as IntSol.
        /// </summary>
        private void SetTmpAmbient(PelmetoEthCombinedProt solarProt)
        {
            if (!_solarVariables.ContainsKey(MeasuredVariableType.TmpAmb))
            {
                return;
            }
            List<MeasuredVariable> tmpAmbVariables = _solarVariables[MeasuredVariableType.TmpAmb];
            solarProt.AddVarTmpAmbient();

        }
        /// <summary>
        /// Uses the same one-inverter rule as IntSol.
        /// </summary>
        private void SetWindVelocity(PelmetoEthCombinedProt solarProt)
        {
            if (!_solarVariables.ContainsKey(MeasuredVariableType.WindVel))
            {
                return;
            }
            List<MeasuredVariable> windVelVariables = _solarVariables[MeasuredVariableType.WindVel];
            solarProt.AddVarWindVelocity();
        }
        /// <summary>
        /// Consumed power again requires an entry from every inverter.
        /// </summary>
        private void SetPowerConsumed(PelmetoEthCombinedProt solarProt)
        {
            if (!_solarVariables.ContainsKey(MeasuredVariableType.PowerConsumed))
            {
                return;
            }
            List<MeasuredVariable> powerConsumeVariables = _solarVariables[MeasuredVariableType.PowerConsumed];
            if (powerConsumeVariables.Count != _inverterList.Count)
            {
                return;
            }
            solarProt.AddVarPowerConsumed();
        }
        /// <summary>
        /// Returns true at the first entry that is not a FixedPosVariable, and false if all entries
        /// are. Callers only pass lists already holding one entry per inverter.
        /// </summary>
        private bool HasDerivedMeasurand(List<MeasuredVariable> variables) 
        {
            foreach(MeasuredVariable variable in variables)
            {
                if( !(variable is FixedPosVariable) )
                {
                    return true;
                }
            }
            return false;
        }

        #endregion Public Methods
    }
}

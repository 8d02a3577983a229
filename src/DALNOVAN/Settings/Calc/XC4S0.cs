/*
 * Builds the list of controller "set" commands that configure a display for a generic S0 pulse
 * input. Generate clears the shared command list and calls GenerateS0Settings with fixed index and
 * channel numbers. GenerateS0Settings first has CalcS0Parameter work out scale, shift, offset, dot
 * position and minimum digits for each variable the display type shows. It then appends converted
 * parameter lists in a fixed order: reader init, S0 input, evaluation filters, display lines,
 * end-of-day counting and a counter clear. The constructor sets the builder's static UserParams,
 * which every later builder call depends on, and CmdList exposes the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DALNOVAN.CmdInterface;
using DALNOVAN.Measurement;
using DALNOVAN.Settings.Builder;
using SolarDisplayConfigurator;


namespace DALNOVAN.Settings.Calc
{
	/// <summary>
	/// Generate configuration for generic S0 systems.
	/// </summary>
	class XC4S0 : IXC4SettingsGenerator
	{
		#region constants

		/// <summary>
		/// S0 input number handed to S0ParamSettings.
		/// </summary>
		const int S0_INDEX = 0;

		/// <summary>
		/// Channel numbers passed to the builder; the energy channel also feeds the CO2 display and
		/// the end-of-day counter, and the eday channel holds the day count.
		/// </summary>
		const int S0_POWER_CHANNEL = 0;
		const int S0_ENERGY_CHANNEL = 1;
		const int S0_EDAY_CHANNEL = 2;

		#endregion

		#region members

		/// <summary>
		/// Out parameter list.
		/// </summary>
		List<string> _cmdList = new List<string>();
		/// <summary>
		/// All entered information by user, changed S0 parameters.
		/// </summary>
		WizardData _wizardData;
		/// <summary>
		/// Parameter handler for the user level parameter set.
		/// </summary>
		XC4UserParamHandler _userParams;
		/// <summary>
		/// Taken from the wizard data once at construction, so a DisplayType object assigned to the
		/// wizard data later is not seen here.
		/// </summary>
		DisplayTypeEx _displayType;

		#endregion

		#region contructor / destructor

		/// <summary>
		/// General S0 configuration generator.
		/// </summary>
		/// <param name="wizardData"></param>
		/// <param name="userParams"></param>
		public XC4S0(WizardData wizardData, XC4UserParamHandler userParams)
		{
			if (wizardData == null)
			{
				throw new ArgumentNullException("wizardData");
			}
			if (userParams == null)
			{
				throw new ArgumentNullException("userParams");
			}

			_wizardData = wizardData;
			_userParams = userParams;
			_displayType = _wizardData.DisplayType;

			// Static assignment: every XC4UserParamBuilder call made later by Generate reads this
			// handler, and constructing another generator redirects those calls for all instances.
			XC4UserParamBuilder.UserParams = _userParams;
		}
		#endregion

		#region public methods

		/// <summary>
		/// Returns the same list instance that Generate fills, so a caller holding it sees its
		/// contents replaced on each Generate.
		/// </summary>
		public List<string> CmdList
		{
			get { return _cmdList; }
		}
		#endregion

		#region privates

		public void Generate()
		{
			// Clearing first makes repeated calls yield one fresh command set instead of appending
			// to the previous one.
			_cmdList.Clear();
			GenerateS0Settings(S0_INDEX, S0_POWER_CHANNEL, S0_ENERGY_CHANNEL, S0_EDAY_CHANNEL);
		}


		/// <summary>
		/// Generate S0 channel.
		/// </summary>
		/// <param name="index"></param>
		/// <param name="powerChannel"></param>
		/// <param name="energyChannel"></param>
		/// <param name="eDayChannel"></param>
		void GenerateS0Settings(int index, int powerChannel, int energyChannel, int eDayChannel)
		{
			// Done before any command is added, so a missing S0Parameter, or a missing
			// GeneralParameter while CO2 is shown, throws and leaves the list empty.
			S0ParamCalculator s0Params = CalcS0Parameter();

			// invalidate current data and counters to update display...
			List<XC4Parameter> paramList = XC4UserParamBuilder.InitReader(0, false, "", 0, 0, 0, "'");
			// Each builder result is converted into set commands and appended to _cmdList, so the
			// command order follows the order of these calls.
			XC4ParamConverter.XC4ParamListToSetCmdList(paramList.ToArray(), _cmdList, XC4CpuCmdList.cmdSet);			

			// Enables the S0 input on the power and energy channels with the scale factor, shift
			// and energy multiplier from the calculator.
			paramList = XC4UserParamBuilder.S0ParamSettings(index, true, powerChannel, energyChannel,
				s0Params.S0ScaleParam.ScaleFactor, s0Params.S0ScaleParam.ShiftNum, s0Params.S0EnergyMult);
			XC4ParamConverter.XC4ParamListToSetCmdList(paramList.ToArray(), _cmdList, XC4CpuCmdList.cmdSet);

			// Power and energy channels both get evaluation filter 1 with all other arguments
			// zero.
			paramList = XC4UserParamBuilder.EvalParamSettings(powerChannel, 1/*abs filter*/, 0, 0, 0, 0, 0);
			XC4ParamConverter.XC4ParamListToSetCmdList(paramList.ToArray(), _cmdList, XC4CpuCmdList.cmdSet);
			paramList = XC4UserParamBuilder.EvalParamSettings(energyChannel, 1/*abs filter*/, 0, 0, 0, 0, 0);
			XC4ParamConverter.XC4ParamListToSetCmdList(paramList.ToArray(), _cmdList, XC4CpuCmdList.cmdSet);

			// Each display line is configured only if the display type has that variable; absent
			// variables produce no display commands.
			DisplayVariable variable = _displayType.GetVariable(MeasuredVariableType.Power);
			if (null != variable)
			{
				paramList = XC4UserParamBuilder.NumDisplayParamSettings(variable.Line, s0Params.S0PowerScaleParam.ScaleFactor, s0Params.S0PowerScaleParam.ShiftNum, s0Params.S0PowerScaleParam.Offset,
					s0Params.S0PowerDotPos, s0Params.S0PowerMinDigits, powerChannel);
				XC4ParamConverter.XC4ParamListToSetCmdList(paramList.ToArray(), _cmdList, XC4CpuCmdList.cmdSet);
			}

			variable = _displayType.GetVariable(MeasuredVariableType.EnergyTotal);
			if (null != variable)
			{
				paramList = XC4UserParamBuilder.NumDisplayParamSettings(variable.Line, s0Params.S0EnergyScaleParam.ScaleFactor, s0Params.S0EnergyScaleParam.ShiftNum, s0Params.S0EnergyScaleParam.Offset,
					s0Params.S0EnergyDotPos, s0Params.S0EnergyMinDigits, energyChannel);
				XC4ParamConverter.XC4ParamListToSetCmdList(paramList.ToArray(), _cmdList, XC4CpuCmdList.cmdSet);
			}

			// CO2 is shown from the energy channel with its own scale, shift and offset, so it is
			// derived from the total energy count.
			variable = _displayType.GetVariable(MeasuredVariableType.CO2);
			if (null != variable)
			{
				paramList = XC4UserParamBuilder.NumDisplayParamSettings(variable.Line, s0Params.S0CO2ScaleParam.ScaleFactor, s0Params.S0CO2ScaleParam.ShiftNum, s0Params.S0CO2ScaleParam.Offset,
					s0Params.S0CO2DotPos, s0Params.S0CO2MinDigits, energyChannel);
				XC4ParamConverter.XC4ParamListToSetCmdList(paramList.ToArray(), _cmdList, XC4CpuCmdList.cmdSet);
			}

			// End-of-day counting is sent in both branches: enabled together with its display
			// settings when EnergyDay is shown, disabled otherwise.
			variable = _displayType.GetVariable(MeasuredVariableType.EnergyDay);
			if (null != variable)	// enable eday counting and display settings
			{
				paramList = XC4UserParamBuilder.EodParamSettings(true, eDayChannel, energyChannel);
				XC4ParamConverter.XC4ParamListToSetCmdList(paramList.ToArray(), _cmdList, XC4CpuCmdList.cmdSet);

				paramList = XC4UserParamBuilder.NumDisplayParamSettings(variable.Line, s0Params.S0EdayScaleParam.ScaleFactor, s0Params.S0EdayScaleParam.ShiftNum, s0Params.S0EdayScaleParam.Offset,
					s0Params.S0EdayDotPos, s0Params.S0EdayMinDigits, eDayChannel);
				XC4ParamConverter.XC4ParamListToSetCmdList(paramList.ToArray(), _cmdList, XC4CpuCmdList.cmdSet);

			}
			else	// disable eday counting channel
			{
				paramList = XC4UserParamBuilder.EodParamSettings(false, eDayChannel, energyChannel);
				XC4ParamConverter.XC4ParamListToSetCmdList(paramList.ToArray(), _cmdList, XC4CpuCmdList.cmdSet);
			}
			// clear counter
			XC4UserParamBuilder.ClearS0Counter(_cmdList);			
		}

		/// <summary>
		/// Do calculation for all necessary S0 based parameter.
		/// </summary>
		/// <returns></returns>
		private S0ParamCalculator CalcS0Parameter()
		{
			// avoid null references
			if (null == _wizardData.S0Parameter)
			{
				// Checked before the CO2 factor or any plant value is read.
				throw new ArgumentNullException("_wizardData.S0Parameter");
			}

			// Remains 0 when no CO2 variable is shown, and GeneralParameter is then not required.
			double co2Factor = 0;
			if (null != _displayType.GetVariable(MeasuredVariableType.CO2))
			{
				if (null == _wizardData.GeneralParameter)
				{
					throw new ArgumentNullException("_wizardData.GeneralParameter");
				}
				else
				{
					co2Factor = _wizardData.GeneralParameter.CO2Factor;
				}
			}

			// init all known parameter
			S0ParamCalculator calculator = new S0ParamCalculator()
			{
				PulseRate = _wizardData.S0Parameter.PulseRate,
				PeakPowerkW = (double)_wizardData.PlantParameter.PeakPower * GeneralCalculator.PowerTokWFactor(_wizardData.PlantParameter.PeakPowerUnit),
				ProducedEnergykWh = (double)_wizardData.PlantParameter.ProducedEnergy * GeneralCalculator.EnergyTokWhFactor(_wizardData.PlantParameter.ProducedEnergyUnit),
				CO2Factor = co2Factor
			};

			// obtain units and digits for each display variable
			DisplayVariable powerVariuable = _displayType.GetVariable(MeasuredVariableType.Power);
			// Absent variables get 0xff digits and the units w, wh or g; their Calc methods are
			// skipped below. Example: a display with power but no CO2 gets real power digits,
			// CO2Digits 0xff, CO2Factor 0 and no CalcCO2 call.
			calculator.PowerDigits = (powerVariuable != null ? powerVariuable.Digits : 0xff);
			// The variable's Unit is cast to the enum matching its kind: power, energy or mass.
			calculator.PowerUnit = (powerVariuable != null ? (UnitPower)powerVariuable.Unit : UnitPower.w);
			DisplayVariable energyVariuable = _displayType.GetVariable(MeasuredVariableType.EnergyTotal);
			calculator.EnergyDigits = (energyVariuable != null ? energyVariuable.Digits : 0xff);
			calculator.EnergyUnit = (energyVariuable != null ? (UnitEnergy)energyVariuable.Unit : UnitEnergy.wh);
			DisplayVariable co2Variuable = _displayType.GetVariable(MeasuredVariableType.CO2);
			calculator.CO2Digits = (co2Variuable != null ? co2Variuable.Digits : 0xff);
			calculator.CO2Unit = (co2Variuable != null ? (UnitMass)co2Variuable.Unit : UnitMass.g);
			DisplayVariable ededayVariuable = _displayType.GetVariable(MeasuredVariableType.EnergyDay);
			calculator.EdayDigits = (ededayVariuable != null ? ededayVariuable.Digits : 0xff);
			calculator.EdayUnit = (ededayVariuable != null ? (UnitEnergy)ededayVariuable.Unit : UnitEnergy.wh);

			// calculate parameters of each shown variable
			if (null != powerVariuable)
			{
				// Each Calc call runs only after all units and digits have been assigned, using
				// that variable's decimal digits.
				calculator.CalcPower(powerVariuable.DecimalDigits);		// calc parameter
			}
			if (null != energyVariuable)
			{
				calculator.CalcEnergy(energyVariuable.DecimalDigits);		// calc parameter
			}
			if (null != co2Variuable)
			{
				calculator.CalcCO2(co2Variuable.DecimalDigits);		// calc parameter
			}
			if (null != ededayVariuable)
			{
				calculator.CalcEday(ededayVariuable.DecimalDigits);		// calc parameter
			}

			// Trace runs once, after every shown variable has been calculated.
			calculator.Trace();

			return calculator;
		}
		#endregion
	}
}

using System;
using DALNOVAN.CmdInterface;
using DALNOVAN.Measurement;

namespace DALNOVAN.Settings.Calc {
	/// <summary>
	/// Zeit zwischen 2 Impulsen    = 3600 / Puls Rate
	/// Puls Rate                   = 3600 / Zeit zwischen 2 Pulsen
	/// S0 Faktor            = 1 / 2 ^ 3              = 0,125 
	/// Multi für S0 Faktor      : 2 ^(max Ziffer +3)
	/// max Faktor neg.      = 1 / prec * S0 Faktor   = 0,001 * 0,125
	/// max Faktor pos.      = 100 * S0 Faktor        = 100 * 0,125
	/// Offset ano 20                                 = Leistung [kW] * 10000 (noch anzupassen wenn kw, W, kW, MW für P1W benutzt wird)
	/// 
	/// eday
	/// eday factor       = (1/Puls Rate) * Einheit Faktor
	/// </summary>
	class S0ParamCalculator {
		/// <summary>
		/// Fixed scale of 1/8 (0.125); the power, energy, CO2 and day-energy factors are all
		/// divided by it, so each ends up multiplied by 8.
		/// </summary>
		readonly double S0_FACTOR = 1.0 / Math.Pow(2, 3);

		/// <summary>
		/// Upper bound on peak power times pulse rate; MaxPulseRate divides it by peak power, so
		/// 100 kW allows at most 600.
		/// </summary>
		public const int MAX_FREQ_PULSE = 60000;

		/// <summary>
		/// S0-Energie wird immer auf 10^4 normiert, z.B. kWh*10^4
		/// </summary>
		private const int S0_ENERGY_MULT_POW10 = 10000;
		/// <summary>
		/// S0 imp/kWh wird normiert auf *10^4
		/// </summary>
		private const double S0_ENERGY_MULT_FACTOR = 3.2;

		/// <summary>
		/// Shared scaling for S0Factor, recomputed at the end of every Calc method; the result
		/// depends only on the constant S0_FACTOR.
		/// </summary>
		private XC4ScaleParam _s0ScaleParam = new XC4ScaleParam();
		
		/// <summary>
		/// S0-Energiefactor und S0-Energieoffset beziehen sich auf eine Energie-Grundeinheit kWh*10^4
		/// pulse * delta_energy deshalb wie folgt berchnen:
		/// 3.2         S0-Rate [imp/kWh / 10^(E-Digits-4) 
		/// 1/3.2       correction to factor
		/// 10^(E_Digits-4 - Decimaldigits)   S0Factor = S0Factor * 10^(Energy digits - (energy decimal digits + 4))
		/// 1/2^3      1/S0 Factor
		/// </summary>
		private int _s0EnergyDotPos;
		private int _s0EnergyMinDigits;
		private double _s0EnergyFactor;
		private XC4ScaleParam _s0EnergyScaleParam = new XC4ScaleParam();

		/// <summary>
		/// Wandle die endgültige Leistung [kW] in P1W-Einheiten um in der imp/h in S0-Leistung umgerechnet wird
		/// </summary>
		private int _s0PowerDotPos;
		private int _s0PowerMinDigits;
		private double _s0PowerFactor;
		private XC4ScaleParam _s0PowerScaleParam = new XC4ScaleParam();
		private double _peakPowerPowerUnit;

		/// <summary>
		/// Energie über 20a in kWh
		/// </summary>
		private double _eTot20akWh;

		/// <summary>
		/// Wert von CO2 (gesammelte Energie über 20a) wird angezeigt
		/// </summary>
		private int _s0CO2DotPos;
		private int _s0CO2MinDigits;
		private double _s0CO2Factor;
		private XC4ScaleParam _s0CO2ScaleParam = new XC4ScaleParam();

		/// <summary>
		/// Wert von eday wird angezeigt
		/// </summary>
		private int _s0EdayDotPos;
		private int _s0EdayMinDigits;
		private double _s0EdayFactor;
		private XC4ScaleParam _s0EdayScaleParam = new XC4ScaleParam();
		private double _eDaykWhMax;
		public double S0Factor { get { return S0_FACTOR; } }
		public XC4ScaleParam S0ScaleParam { get { return _s0ScaleParam; } }
		
		
		#region Properties
		/// <summary>
		/// Peakleistung in kW
		/// </summary>
		public double PeakPowerkW { get; set; }

		/// <summary>
		/// P1W gemessen in kW bei einer S0 (Sensorfrequenz) von 11,5 Hz
		/// </summary>
		public double PulseRate { get; set; }



		//solar solar_du
		public double ProducedEnergykWh { get; set; }
		public int PowerDigits { get; set; }
		public int EnergyDigits { get; set; }

		//power
		private int _decimalDigitsPower;


		/// <summary>
		/// Leistung
		/// </summary>
		public UnitPower PowerUnit { get; set; }

		public int S0PowerDotPos { get { return _s0PowerDotPos; } }

		public int S0PowerMinDigits { get { return _s0PowerMinDigits; } }

		public double S0PowerFactor { get { return _s0PowerFactor; } }

		public XC4ScaleParam S0PowerScaleParam { get { return _s0PowerScaleParam; } }


		//energy
		private int _decimalDigitsEnergy;
		/// <summary>
		/// Energie
		/// </summary>
		public int S0EnergyMult { get { return Convert.ToInt32(S0_ENERGY_MULT_POW10 * S0_ENERGY_MULT_FACTOR); } }

		public int S0EnergyDotPos { get { return _s0EnergyDotPos; } }

		public int S0EnergyMinDigits { get { return _s0EnergyMinDigits; } }

		public double S0EnergyFactor { get { return _s0EnergyFactor; } }

		public XC4ScaleParam S0EnergyScaleParam { get { return _s0EnergyScaleParam; } }

		public UnitEnergy EnergyUnit { get; set; }




		//CO2
		public double CO2Factor { get; set; }
		private int _decimalDigitsCO2;

		//Co2
		public UnitMass CO2Unit { get; set; }
		public int CO2Digits { get; set; }

		public int S0CO2DotPos { get { return _s0CO2DotPos; } }
		public int S0CO2MinDigits { get { return _s0CO2MinDigits; } }
		public double S0CO2Factor { get { return _s0CO2Factor; } }
		
		public XC4ScaleParam S0CO2ScaleParam { get { return _s0CO2ScaleParam; } }




		//eday
		private int _decimalDigitsEday;
		public int EdayDigits { get; set; }
		public int S0EdayDotPos { get { return _s0EdayDotPos; } }
		public int S0EdayMinDigits { get { return _s0EdayMinDigits; } }
		public double S0EdayFactor { get { return _s0EdayFactor; } }
		public UnitEnergy EdayUnit { get; set; }
		public XC4ScaleParam S0EdayScaleParam { get { return _s0EdayScaleParam; } }

		#endregion

		/// <summary>
		/// The constructor only checks that S0_ENERGY_MULT_POW10 is a power of ten and throws
		/// ArgumentException if it is not.
		/// </summary>
		public S0ParamCalculator() {
			// pulse muß eine 10-er Potenz sein
			if (!GeneralCalculator.IsPow10(S0_ENERGY_MULT_POW10))
				throw new ArgumentException("S0_ENERGY_MULT_POW10");
		}

		#region P1W
		/// <summary>
		/// in 1 min rpm sind genügend Impulse
		/// </summary>
		/// <param name="peakPowerkW"></param>
		/// <param name="pulseRate"></param>
		/// <returns></returns>
		static public double CalcFreqPulse(double peakPowerkW, double pulseRate) {
			return peakPowerkW * pulseRate;
		}

		static public int MaxPulseRate(double peakPowerkW) {
			// Truncates toward zero. A peak power of 0 gives positive infinity before the cast,
			// and the int result of that cast is not defined by the language.
			return (int)((double)MAX_FREQ_PULSE / peakPowerkW);
		}
		#endregion

		#region Power
		/// <summary>
		/// calc. dot position, factor normalized for max power
		/// Werden Factor kleiner 1 wird er auf 1.0 gesetzt und zusätzlich werden die impulse
		/// multipliziert
		/// </summary>
		public void CalcPower(int decDigitsPower) {
			// A negative decDigitsPower means the digit count is derived automatically; a value
			// above PowerDigits is rejected.
			if (decDigitsPower > PowerDigits)
				throw new ArgumentOutOfRangeException("decDigitsPower");

			// Power in Display-Einheit P1W
			_peakPowerPowerUnit = PeakPowerkW * GeneralCalculator.PowerkWToPowerUnitFactor(PowerUnit);

			// Dezimalstellen des Powerwertes, auch Auflösung genannt
			if (decDigitsPower < 0)
				_decimalDigitsPower = GeneralCalculator.PowerDecimalDigits(
					_peakPowerPowerUnit, PowerDigits);
			else
				_decimalDigitsPower = decDigitsPower;
			// Automatic derivation can come back negative when the peak power does not fit in
			// PowerDigits.
			if (_decimalDigitsPower < 0)
				throw new DisplayDigitsOutOfRangeException(DisplayedValue.Power);

			// calculation
			CalcPowerParams();
			// Scaling must follow CalcPowerParams, because it reads the factor that method has
			// just set.
			GeneralCalculator.CalcScaling(S0PowerFactor, true, ref _s0PowerScaleParam);
			GeneralCalculator.CalcScaling(S0Factor, true, ref _s0ScaleParam);
		}

		/// <summary>
		/// Zur Darstellung von Leistung wird ein 32-Bit Wert verwendet (16-Bit(Wert) * 16-Bit(DotPos von FktMulWWRegister).
		/// Der FktMulWWRegister kann beliebig gewählt werden (bekrenzt durch N-Format für ZWRegE).
		/// Einfache Variante: AW-ZW-Register[14:0][15] wird mit 0 belegt, AW-ZW-Register[7:0].w wird auf Power-Variable gelegt
		/// Die Umrechnung von Power auf Drehzahl muß 'per Hand' erfolgen.
		/// Ist das Einführen zusätzlicher Nonlinearitäten erforderlich (d.h. dieser eine Wert aus Power und Drehzahl) dafür einen weiteren Kanal nutzen.
		/// </summary>
		private bool CalcPowerParams() {
			// In W the display never shows decimals, so any requested decimal digits are dropped
			// before the dot position is computed.
			if (_decimalDigitsPower > 0)
				if (PowerUnit == UnitPower.W)
					_decimalDigitsPower = 0;

			// Dot position and minimum digits both use the corrected decimal count; minimum digits
			// of decimals + 1 keeps a leading zero, e.g. 2 decimals gives 0.05.
			_s0PowerDotPos = GeneralCalculator.XC4DotPos(PowerDigits, _decimalDigitsPower);
			_s0PowerMinDigits = _decimalDigitsPower + 1;

			// siehe Blatt P1W-Berechnung
			// Zeit zwischen 2 Impulsen für 1 P1W
			double t = 3600.0 / PulseRate;

			// S0-Factor und S0-P1WFactor
			// if S0-P1WFactor>=1 {
			//      S0-Factor *= S0-P1WFactor
			//      S0-P1WFactor=1;
			// {
			// if S0-P1WFactor<1 AND >0 {
			//      S0-P1WFactor=1/S0-P1WFactor
			//      S0-Factor*=S0-P1WFactor
			// }
			//
			// dann mit 10^  multiplizieren, offset durch Offset-Addition für XC-400     
			// Einschrenkung P1WFactor >= 1

			// power//
			double sFactor = t;

			// kW per display unit, times 10^4. Whenever the running value drops below 1, it is
			// inverted into sFactor and reset to 1, so the later steps only ever divide an integer
			// count.
			double pw = S0_ENERGY_MULT_POW10 * GeneralCalculator.PowerTokWFactor(PowerUnit);
			// Faktor enthährt Kommastellen => S0-Factor vergröbern
			if (pw < 1.0 && pw != 0) {
				pw = 1.0 / pw;
				sFactor *= pw;
				pw = 1.0;
			}

			// Auflösung
			pw /= Math.Pow(10, _decimalDigitsPower);
			// Kommastellen => S0-Factor vergröbern
			if (pw < 1.0 && pw != 0) {
				// Example: 10^4 in kW with 5 decimal digits gives 0.1, so sFactor is multiplied by
				// 10 and pw becomes 1.
				pw = 1.0 / pw;
				sFactor *= pw;
				pw = 1.0;
			}

			// weniger als 1 Puls möglich => adjust S0 factor
			if (pw > 1.0) {
				// Achtung die Korrektur der Skalierung wurde in vorhergehenden Zeile nötig, deshalb kann P1W-Fct
				// nicht als Konstante in die Skalierung einbezogen werden
				sFactor = sFactor * (1.0 / pw);
			}

			// adjust for PmW uses 1/8
			_s0PowerFactor = sFactor * (1.0 / S0_FACTOR) * (5.0 / 16.0);

			// offset
			_s0PowerScaleParam.Offset = 0;

			// Always true; callers ignore the result.
			return true;
		}

		/// <summary>
		/// Size of one display step in kW: kW with 2 decimals gives 0.01, W with 0 decimals gives
		/// 0.001. Any other unit throws.
		/// </summary>
		private double PowerResolutionkW() {
			double res = 1.0;
			if (PowerUnit == UnitPower.kW)
				res = Math.Pow(10, -_decimalDigitsPower);
			else if (PowerUnit == UnitPower.W)
				res = Math.Pow(10, -(3 + _decimalDigitsPower));
			else
				throw new ArgumentOutOfRangeException("PowerUnit");
			return res;
		}

		#endregion

		#region Energy
		/// <summary>
		/// calc. dot position, factor normalized for max power
		/// </summary>
		public void CalcEnergy(int decDigitsEnergy) {
			// The same rule as for power applies: negative means automatic, and the value may not
			// exceed EnergyDigits.
			if (decDigitsEnergy > EnergyDigits)
				throw new ArgumentOutOfRangeException("decDigitsEnergy");

			if (decDigitsEnergy < 0) {
				// The automatic value is the smaller of two derivations, one from peak power plus
				// produced energy and one from produced energy alone, so both totals fit in
				// EnergyDigits.
				_decimalDigitsEnergy = GeneralCalculator.EnergyDecimalDigits(PeakPowerkW, UnitPower.kW, ProducedEnergykWh, EnergyUnit, EnergyDigits);
				int max = GeneralCalculator.EnergyDecimalDigits(ProducedEnergykWh, EnergyUnit, EnergyDigits);
				// min suchen
				if (max < _decimalDigitsEnergy)
					_decimalDigitsEnergy = max;
			} else
				_decimalDigitsEnergy = decDigitsEnergy;

			// Thrown when even zero decimals cannot hold the expected total.
			if (_decimalDigitsEnergy < 0)
				throw new DisplayDigitsOutOfRangeException(DisplayedValue.EnergyTotal);

			// calc maximum energy
			_eTot20akWh = GeneralCalculator.Etot20akWh(PeakPowerkW, UnitPower.kW);

			// calculation
			CalcEnergyParams();
			// Must run after CalcEnergyParams, which sets S0EnergyFactor.
			GeneralCalculator.CalcScaling(S0EnergyFactor, true, ref _s0EnergyScaleParam);
			GeneralCalculator.CalcScaling(S0Factor, true, ref _s0ScaleParam);
		}

		/// <summary>
		/// Umrechnung auf Anzahl Dezimalstellen von Energie-Grundeinheit kWh*10^4 
		/// (ES_DOT_POS && Energie_Grundeinheit.kWh.10^4) --> kWh.10^Energie-Anzeigedezimalstellen
		/// Anzahl der Dezimalstellen der S0-Energie ist Dezimalstellen der Energieanzeige + 4
		///
		/// Beipiel  : Energy Tot Guid 1656,88 kWh
		///    EnergyDigit = 99.9 (3 Stellen), EnergyDecimalDigits = 1, E Guide = 15594, Dig = 99.9, DecDig = 1, 
		///    MinDig = 2(DecDig+1), S0EFactor = 3.23529, engF = 1, DegDig = 4
		/// # Argumente:
		///    GANZE_ZAHL = EnergyDigit * (engF * 10 ^ ( DecDig + DegDig ))
		///    ENergy:              Dig * ( 1     *10 ^ ( 1+    4    ))
		/// Faktor = 3.23529/10^(99.9-(1+4)) * 8 / 10^4
		///    S0EFactor * 10^(Dig - (DecDig+DecDegits) * Faktorinversion (2^3) / 10^DegDeg
		/// Faktor = 1 / Puls Rate / 10^(99.9 - (1 +4)) * 8 / 10^4
		///   engF=1 daher entfällt das
		///   engF * 10 ^ ( DecDig + DegDig
		/// Faktor = 1 / Puls Rate / 10^(99.9 - (1+4)) * 8 / 10^4
		/// Faktor = 1 / Puls Rate / 10^(99.9-(1+4)) * 8 / 10^4
		/// 
		/// S0EnFactor temp = (PeakPoweSkW*100) * 3.25 / 32000 / 10000
		/// Offset enF = PeakPoweSkW * engF * 10 ^ DecDig
		/// </summary>
		private bool CalcEnergyParams() {
			// X-COM X4STA_AUF_GANZES_ZIEL --> Dot Position, Bild.6 Doku.2
			_s0EnergyDotPos = GeneralCalculator.XC4DotPos(EnergyDigits, _decimalDigitsEnergy);
			// Minimum digits are one more than the decimals, so a value below 1 still shows its
			// leading 0.
			_s0EnergyMinDigits = _decimalDigitsEnergy + 1;

			// S0-Factor (funktioniert nur mit 2er-Potenzen), order * 10^4
			// 1/PulsRate ist Faktor der Generatorsimulation in PmW (nichts anderes)
			// EnergyDeltaFactor/PulsRate ist ein Faktor der im Display in gewünschte Einheit des Endnutzes (z.b. KWh) umrechnet
			// Multiplikation mit 2^4 für 3Nachkommastellen +1 führendes Bit := 2^4
			if (PulseRate == 0)
				throw new DivideByZeroException("PulseRate");
			// Energy per pulse in kWh. For example, 1000 imp/kWh gives 0.001.
			_s0EnergyFactor = (1.0 / PulseRate);

			double eF = GeneralCalculator.EnergykWhToEnergyUnitFactor(EnergyUnit);
			// Converts kWh to the display unit, then shifts by the decimal digits so that one
			// count equals one displayed last digit.
			double fkt = eF * Math.Pow(10, _decimalDigitsEnergy);
			// adapt scaling factor
			fkt /= S0_FACTOR;
			// Example: 1000 imp/kWh, kWh, 1 decimal gives 0.001 * 10 * 8 = 0.08.
			_s0EnergyFactor *= fkt;

			// offset
			_s0EnergyScaleParam.Offset = (int)(Math.Round(ProducedEnergykWh * eF * Math.Pow(10, _decimalDigitsEnergy),
				0, MidpointRounding.AwayFromZero));

			// Always true.
			return true;
		}
		#endregion

		#region CO2
		/// <summary>
		/// Calcs factor for energy per display unit (default XC = 10^-1 MWH). The factor is rounded down to the next 2 exponent (2^n). Returns Offset = energy offset per display step corrected for 2 exponent rounding.
		/// </summary>
		public void CalcCO2(int decDigitsCO2) {
			if (decDigitsCO2 > CO2Digits)
				throw new ArgumentOutOfRangeException("decDigitsCO2");

			// As with energy, automatic selection takes the smaller of the two derivations so the
			// CO2 total fits in CO2Digits.
			if (decDigitsCO2 < 0) {
				_decimalDigitsCO2 = GeneralCalculator.CO2DecimalDigits(PeakPowerkW, UnitPower.kW, ProducedEnergykWh, CO2Unit, CO2Factor, CO2Digits);
				int max = GeneralCalculator.CO2DecimalDigits(ProducedEnergykWh, CO2Unit, CO2Factor, CO2Digits);
				// smallest is needed
				if (max < _decimalDigitsCO2)
					_decimalDigitsCO2 = max;
			} else
				_decimalDigitsCO2 = decDigitsCO2;

			// Thrown when the expected CO2 value cannot fit at any number of decimals.
			if (_decimalDigitsCO2 < 0)
				throw new DisplayDigitsOutOfRangeException(DisplayedValue.CO2);

			// calculation
			CalcCO2Params();
			// Must run after CalcCO2Params, which sets S0CO2Factor.
			GeneralCalculator.CalcScaling(S0CO2Factor, true, ref _s0CO2ScaleParam);
			GeneralCalculator.CalcScaling(S0Factor, true, ref _s0ScaleParam);
		}

		/// <summary>
		/// Umrechnung auf Anzahl Dezimalstellen von Energie-Grundeinheit kWh*10^4 
		/// (ES_DOT_POS && Energie_Grundeinheit.kWh.10^4) --> kWh.10^Energie-Anzeigedezimalstellen
		/// Anzahl der Dezimalstellen der S0-Energie ist Dezimalstellen der Energieanzeige + 4
		///
		/// Beipiel  : Energy Tot Guid 1656,88 kWh
		///    CO2 = 99.9 (3 Stellen), CO2 DecimalDigits = 1, CO2 Guide = 15594, Dig = 99.9, DecDig = 1, 
		///    MinDig = 2, S0EFactor = 3.23529, engF = 1, DegDig = 4
		/// # Argumente:
		///    GANZE_ZAHL = Energière-Digit * (engF * 10 ^ ( DecDig + DegDig ))
		///    Energy:              Dig * ( 1     *10 ^ ( 1+    4    ))
		/// Faktor = 3.23529/10^(99.9-(1+4)) * 8 / 10^4
		///    S0EFactor * 10^(Dig - (DecDig+DecDegits) * Faktorinversion (2^3) / 10^DegDeg
		/// Faktor = 1 / Puls Rate / 10^(99.9 - (1 +4)) * 8 / 10^4
		///   engF=1 daher entfällt das
		///   engF * 10 ^ ( DecDig + DegDig
		/// Faktor = 1 / Puls Rate / 10^(99.9 - (1+4)) * 8 / 10^4
		/// Faktor = 1 / Puls Rate / 10^(99.9-(1+4)) * 8 / 10^4
		/// 
		/// S0EnFactor temp = (PeakPoweSkW*100) * 3.25 / 32000 / 10000
		/// Offset enF = PeakPoweSkW * engF * 10 ^ DecDig
		/// </summary>
		private bool CalcCO2Params() {
			// X-COM X4STA_AUF_GANZES_ZIEL --> Dot Position, Bild.6 Doku.2
			_s0CO2DotPos = GeneralCalculator.XC4DotPos(CO2Digits, _decimalDigitsCO2);
			_s0CO2MinDigits = _decimalDigitsCO2 + 1;

			// S0-Factor (funktioniert nur mit 2er-Potenzen), order * 10^4
			// 1/PulsRate ist Faktor der Generatorsimulation in PmW (nichts anderes)
			// EnergyDeltaFactor/PulsRate ist ein Faktor der im Display in gewünschte Einheit des Endnutzes (z.b. KWh) umrechnet
			// Multiplikation mit 2^4 für 3Nachkommastellen +1 führendes Bit := 2^4
			if (PulseRate == 0)
				throw new DivideByZeroException("PulseRate");
			_s0CO2Factor = (1.0 / PulseRate);
			// CO2Factor converts kWh to CO2 mass in kg, which is why the unit factor below starts
			// from kg.
			_s0CO2Factor *= CO2Factor;
			double eF = GeneralCalculator.MasskgToMassUnitFactor(CO2Unit);
			double fkt = eF * Math.Pow(10, _decimalDigitsCO2);
			// adapt scaling factor
			fkt /= S0_FACTOR;
			// Example: 1000 imp/kWh, CO2Factor 0.7, kg, 0 decimals gives 0.001 * 0.7 * 8 = 0.0056.
			_s0CO2Factor *= fkt;

			// offset
			_s0CO2ScaleParam.Offset = (int)(Math.Round(ProducedEnergykWh * CO2Factor * eF * Math.Pow(10, _decimalDigitsCO2),
				0, MidpointRounding.AwayFromZero));

			// Always true.
			return true;
		}

		#endregion

		#region Eday
		/// <summary>
		/// calc. dot position, factor normalized for max power
		/// </summary>
		public void CalcEday(int decDigitsEday) {
			if (decDigitsEday > EdayDigits)
				throw new ArgumentOutOfRangeException("decDigitsEday");

			// The automatic value is derived from peak power only; produced energy plays no part,
			// because day energy starts from zero.
			if (decDigitsEday < 0)
				_decimalDigitsEday = GeneralCalculator.EdayDecimalDigits(PeakPowerkW, UnitPower.kW, EdayUnit, EdayDigits);
			else
				_decimalDigitsEday = decDigitsEday;

			// Thrown when a day's maximum energy does not fit in EdayDigits.
			if (_decimalDigitsEday < 0)
				throw new DisplayDigitsOutOfRangeException(DisplayedValue.EnergyDay);

			// calc maximun EnergyDay
			_eDaykWhMax = GeneralCalculator.EdaykWh(PeakPowerkW, UnitPower.kW);

			// calculation
			CalcEdayParams();
			// Must run after CalcEdayParams, which sets S0EdayFactor.
			GeneralCalculator.CalcScaling(S0EdayFactor, true, ref _s0EdayScaleParam);
			GeneralCalculator.CalcScaling(S0Factor, true, ref _s0ScaleParam);
		}

		/// <summary>
		/// Umrechnung auf Anzahl Dezimalstellen von Energie-Grundeinheit kWh*10^4 
		/// (ES_DOT_POS && Energie_Grundeinheit.kWh.10^4) --> kWh.10^eDay-Anzeigedezimalstellen
		/// Anzahl der Dezimalstellen der S0-Energie ist Dezimalstellen der Energieanzeige + 4
		///
		/// Faktor = 1 / Puls Rate * Einheiten-Faktor * 10 ^ ( -DecDig ) * 10 ^( DecDig - EnDig) * 8 / 10^4
		///          10^-DecDigEday*Einheiten-Faktor*10^(-EnDig)*2^3/10^DecDeg
		///    
		/// S0EdayFactor = (1.0 / PulseRate)*Unit-Faktor*10^(-DecDigEday)*10^DecDigEday*10^(-EnDig)*2^3/10^DecDeg
		///  Zähler Skalierung=1! -> s.Doku.25(4)
		/// 
		/// </summary>
		private bool CalcEdayParams() {
			// X-COM X4STA_AUF_GANZES_ZIEL --> Dot Position, Bild.6 Doku.2
			_s0EdayDotPos = GeneralCalculator.XC4DotPos(EdayDigits, _decimalDigitsEday);
			// Minimum digits are one more than the decimals, as for the other values.
			_s0EdayMinDigits = _decimalDigitsEday + 1;

			// S0-Factor (funktioniert nur mit 2er-Potenzen), order * 10^4
			// 1/PulsRate ist Faktor der Generatorsimulation in PmW (nichts anderes)
			// EnergyDeltaFactor/PulsRate ist ein Faktor der im Display in gewünschte Einheit des Endnutzes (z.b. KWh) umrechnet
			// Multiplikation mit 2^4 für 3Nachkommastellen +1 führendes Bit := 2^4
			if (PulseRate == 0)
				throw new DivideByZeroException("PulseRate");
			_s0EdayFactor = (1.0 / PulseRate);

			double eF = GeneralCalculator.EnergykWhToEnergyUnitFactor(EdayUnit) * Math.Pow(10, _decimalDigitsEday);
			// adapt scaling factor
			eF /= S0_FACTOR;
			// Example: 1000 imp/kWh, kWh, 2 decimals gives 0.001 * 100 * 8 = 0.8.
			_s0EdayFactor *= eF;

			// offset
			_s0EdayScaleParam.Offset = 0;

			return true;
		}
		#endregion

		/// <summary>
		/// Trace
		/// </summary>
		public void Trace() {
		}
	}
}

/*
 * Finds an integer factor and a shift count such that factor / 2^shift stands in for a target
 * multiplier. Two error bounds drive the search: the looser one collects candidates, and the
 * tighter one stops the search and picks the latest collected candidate whose error sign fits the
 * requested direction. Bounds come from SetReletiveErrRange, with defaults 9e-11 and 1e-11, and
 * AutoScale widens them until a search succeeds. Results are read from ScaleFactor and ShiftNum
 * after a true return.
 */
using System;
using System.Collections.Generic;

namespace DALNOVAN.Calc
{
    class ScalingParamCalculator
    {
        /// <summary>
        /// Rounded candidate of the latest shift tried; AutoScale reads it to reject a zero factor.
        /// </summary>
        private int _roundedCalcedScaleFactor;
        private double _maxRelErr;
        private double _minRelErr;
        private int _scaleFactor;
        private int _shiftNum;

        public int ScaleFactor
        {
            get { return _scaleFactor; }
        }

        public int ShiftNum
        {
            get{return _shiftNum;}
        }

        public double MinRelErr
        {
            get{return _minRelErr;}
        }

        public double MaxRelErr
        {
            get{return _maxRelErr;}
        }

        public ScalingParamCalculator()
        {
            SetReletiveErrRange(9e-11, 1e-11);
        }

        /// <summary>
        /// Both bounds must be non-negative with max &gt;= min; when a check throws, neither field
        /// changes.
        /// </summary>
        public void SetReletiveErrRange(double max, double min)
        {
            if(max < 0.0)
                throw new ArgumentOutOfRangeException("max < 0");
            if (min < 0.0)
                throw new ArgumentOutOfRangeException("min < 0");
            if (max < min)
                throw new ArgumentException("max < min");
            _maxRelErr = max;
            _minRelErr = min;
        }

        public bool Scale(double targetScaleFactor, bool upscale)
        {
            return Scale(targetScaleFactor, _maxRelErr, _minRelErr, upscale);
        }

        public bool AutoScale(double targetScaleFactor, bool upscale)
        {
            // Each failed attempt sets both bounds to ten times the old minimum, so the window
            // collapses to a single value and widens until a match is accepted; once the bounds
            // can no longer grow, a target that never yields a matching sign reports false.
            while (!Scale(targetScaleFactor, _maxRelErr, _minRelErr, upscale))
            {
                // Multiplying by ten leaves the value unchanged only at zero or infinity, where
                // widening can no longer help.
                if (_minRelErr * 10.0 == _minRelErr)
                    return false;
                SetReletiveErrRange(_minRelErr * 10.0, _minRelErr * 10.0);
            }
            // A target of 0 matches at shift 0 with factor 0, so Scale succeeds but this still
            // reports false.
            return _roundedCalcedScaleFactor != 0;
        }

        private bool Scale(double targetScaleFactor, double maxRelErr, double minRelErr, bool upscale)
        {
            if (maxRelErr < 0.0)
                throw new ArgumentOutOfRangeException("maxRelErr < 0");
            if (minRelErr < 0.0)
                throw new ArgumentOutOfRangeException("minRelErr < 0");
            if (maxRelErr < minRelErr)
                throw new ArgumentException("maxRelErr < minRelErr");

            var errorValList = new List<Double>();
            var scaleValList = new List<Int32>();
            var shiftValList = new List<Int32>();

            // The sign is dropped, so -0.5 and 0.5 give the same factor and shift.
            targetScaleFactor = Math.Abs(targetScaleFactor);
            for (var shift = 0; shift < 31; shift++)
            {
                // 1 << shift stays positive up to shift 30; the loop stops early once the product
                // would not fit in an int.
                double calcedScaleFactor = targetScaleFactor * (1 << shift);
                if (calcedScaleFactor > Int32.MaxValue)
                    break;
                _roundedCalcedScaleFactor = (int)Math.Round(calcedScaleFactor, 0, MidpointRounding.AwayFromZero);
                double realScaleFactor = (double)_roundedCalcedScaleFactor / (double)(1 << shift);
                // The error is the raw difference divided by 100, not divided by the target.
                // Example: target 0.5 at shift 0 rounds to 1, real 1, error -0.005; at shift 1 it
                // rounds to 1, real 0.5, error 0, which is stored and meets the tight bound.
                double relErr = (targetScaleFactor - realScaleFactor) / 100.0;
                if (Math.Abs(relErr) <= maxRelErr)
                {//store value
                    errorValList.Add(relErr);
                    scaleValList.Add(_roundedCalcedScaleFactor);
                    shiftValList.Add(shift);
                }
                // Reaching the tight bound ends the search either way: it returns the newest
                // stored candidate whose sign fits, or false without trying larger shifts.
                if (Math.Abs(relErr) <= minRelErr)
                {
                    int searchIndex = -1;
                    for (int i = errorValList.Count - 1; i >= 0; i--)
                    {
                        // Upscale wants error <= 0, meaning the real factor is at least the
                        // target; otherwise error >= 0. A zero error fits both.
                        if (upscale)
                        {
                            if (errorValList[i] <= 0)
                            {
                                searchIndex = i;
                                break;
                            }
                        }
                        else
                        {
                            if (errorValList[i] >= 0)
                            {
                                searchIndex = i;
                                break;
                            }
                        }
                    }
                    if (searchIndex >= 0)
                    {
                        _scaleFactor = scaleValList[searchIndex];
                        _shiftNum = shiftValList[searchIndex];
                        return true;
                    }
                    else
                        return false;
                }
            }
            return false;
        }

    }
}

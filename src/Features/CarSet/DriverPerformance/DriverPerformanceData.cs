/*
 * Snapshot of one driver's ranking inputs, the grip level for the chosen metric and the team's
 * horsepower, with a fitted lap-time formula per track type. CalculateLapTime adds a per-track
 * constant to linear and squared terms in horsepower and in a handicap derived from grip. The two
 * relative-performance methods turn lap times, or raw inputs, into ratios where a value above 1
 * means slower.
 */
using System;
using ArgEditor.Features.Main;

namespace ArgEditor.Features.CarSet.DriverPerformance
{
    public class DriverPerformanceData
    {
        public DriverPerformanceData(DriverViewModel driver, int horsepower, PerformanceMetric metric)
        {
            Name = driver.Name;
            Number = driver.Number;
            // Any metric other than Race uses the qualifying grip.
            GripLevel = metric == PerformanceMetric.Race ? driver.RaceGripLevel : driver.QualifyingGripLevel;
            Horsepower = horsepower;
        }

        public string Name { get; set; }
        public byte Number { get; set; }
        public int Horsepower { get; set; }
        public int GripLevel { get; set; }


        /// <summary>
        /// Each factor exceeds 1 when this driver is worse than the base on that input: less
        /// horsepower, or a higher grip level, which in CalculateLapTime with these constants
        /// lengthens the lap. Example: a base of 700 hp and grip 20 against 690 hp and grip 25
        /// gives 1.00262 × 1.0044475 ≈ 1.00707.
        /// </summary>
        public double GetRelativePerformance(int baseHorsepower, int baseGripLevel)
        {
            var horsepowerRating = 1 + (((double)baseHorsepower - Horsepower) *  0.0262 / 100.0);
            var gripLevelRating = 1 + ((GripLevel - baseGripLevel) * 0.08895/ 100.0);
            return horsepowerRating * gripLevelRating;
        }

        /// <summary>
        /// Equals lap time divided by the reference, written as 1 plus the relative difference:
        /// 101.5 against 100.0 gives 1.015.
        /// </summary>
        public double GetRelativePerformanceVsLapTime(double referenceLapTime, TrackTypeValue trackType)
        {
            var lapTimeDifference = CalculateLapTime(trackType) - referenceLapTime;
            return 1 + lapTimeDifference / referenceLapTime;
        }

        public double CalculateLapTime(TrackTypeValue trackType)
        {
            // With the start-grid term fixed at 1, handicap = 2475 + 4 × GripLevel, so grip 20
            // gives 2555.
            var constantstartGrid = 1;

            var gripLevel = GripLevel;
            var horsepower = Horsepower;

            var handicap = (constantstartGrid * -25) + ((double)gripLevel * 4.0) + 2500;
            var bhpFactor = GetBhpFactor1(trackType) * horsepower;
            var bhpFactor2 = GetBhpFactor2(trackType) * horsepower * horsepower;
            var handicapFactor = GetHandicapFactor1(trackType) * handicap;
            var handicapFactor2 = GetHandicapFactor2(trackType) * handicap * handicap;

            // Worked example on Medium with 700 hp and grip 20: 102085 − 26101.88 + 6972.65 −
            // 53713.51 + 45554.45 ≈ 74797.
            return GetTrackFactor(trackType)
                - bhpFactor
                + bhpFactor2
                - handicapFactor
                + handicapFactor2;
        }

        /// <summary>
        /// Each factor table covers only Medium, Slow and Fast. Any other TrackTypeValue throws,
        /// which also aborts Calculate.
        /// </summary>
        private double GetTrackFactor(TrackTypeValue trackType)
        {
            switch (trackType)
            {
                case TrackTypeValue.Medium: return 102085;
                case TrackTypeValue.Slow: return 99059.9;
                case TrackTypeValue.Fast: return 136416;
                default:
                    throw new ArgumentOutOfRangeException(nameof(trackType), trackType, null);
            }
        }

        private double GetBhpFactor1(TrackTypeValue trackType)
        {
            switch (trackType)
            {
                case TrackTypeValue.Medium: return 37.2884;
                case TrackTypeValue.Slow: return 29.8450;
                case TrackTypeValue.Fast: return 67.6269;
                default:
                    throw new ArgumentOutOfRangeException(nameof(trackType), trackType, null);
            }
        }

        private double GetBhpFactor2(TrackTypeValue trackType)
        {
            switch (trackType)
            {
                case TrackTypeValue.Medium: return 0.0142299;
                case TrackTypeValue.Slow: return 0.0112486;
                case TrackTypeValue.Fast: return 0.0253316;
                default:
                    throw new ArgumentOutOfRangeException(nameof(trackType), trackType, null);
            }
        }

        private double GetHandicapFactor1(TrackTypeValue trackType)
        {
            switch (trackType)
            {
                case TrackTypeValue.Medium: return 21.0229;
                case TrackTypeValue.Slow: return 15.6459;
                case TrackTypeValue.Fast: return 12.6300;
                default:
                    throw new ArgumentOutOfRangeException(nameof(trackType), trackType, null);
            }
        }

        private double GetHandicapFactor2(TrackTypeValue trackType)
        {
            switch (trackType)
            {
                case TrackTypeValue.Medium: return 0.00697829;
                case TrackTypeValue.Slow: return 0.00603023;
                case TrackTypeValue.Fast: return 0.00453705;
                default:
                    throw new ArgumentOutOfRangeException(nameof(trackType), trackType, null);
            }
        }
    }
}

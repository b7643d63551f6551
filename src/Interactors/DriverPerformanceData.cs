/*
 * Holds one driver's name, number, team horsepower and a single grip level, and turns them into an
 * estimated lap time for a slow, medium or fast track. The lap time is a quadratic in horsepower
 * plus a quadratic in a value derived from grip, with its own set of coefficients per track type.
 * Comparing against a reference lap time gives a ratio in which 1.0 equals the reference and
 * larger means slower.
 */
using System;
using ArgData;
using ArgData.Entities;
using ArgEditor.Features.CarSet;
using ArgEditor.Features.Main;

namespace ArgEditor.Interactors
{
	public class DriverPerformanceData
	{
		public DriverPerformanceData(DriverViewModel driver, int horsepower, PerformanceMetric metric)
		{
			Name = driver.Name;
			Number = driver.Number;
			// The Race metric takes the race grip; any other metric takes the qualifying grip.
			GripLevel = metric == PerformanceMetric.Race ? driver.RaceGripLevel : driver.QualifyingGripLevel;
			Horsepower = horsepower;
		}

		public string Name { get; set; }
		public byte Number { get; set; }
		public int Horsepower { get; set; }
		public int GripLevel { get; set; }

		public double GetRelativePerformance(int baseHorsepower, int baseGripLevel)
		{
			// Example: a base of 700 hp against this car's 690 hp gives 1 + 10 × 0.0262 / 100 =
			// 1.000262. Grip 5 above the base gives 1.0044475, and the result is the product of
			// the two.
			var factorHorsePower = 1.0 + (baseHorsepower - Horsepower) * 0.0262 / 100;
			var factorGrip = 1.0 + (GripLevel - baseGripLevel) * 0.08895 / 100;

			return factorHorsePower * factorGrip;
		}

		public double GetRelativePerformanceVsLapTime(double referenceLapTime, TrackTypeValue trackType)
		{
			var driverLapTime = CalculateLapTime(trackType);
			var lapTimeDifference = driverLapTime - referenceLapTime;
			// Example: a lap time of 101.0 against a reference of 100.0 gives 0.01, so the result
			// is 1.01. The reference driver itself gets exactly 1.0.
			var performanceDifference = lapTimeDifference / referenceLapTime;

			return 1.0 + performanceDifference;
		}

		public double CalculateLapTime(TrackTypeValue trackType)
		{
			var selfImprovement = 1;
			var gripLevel = GripLevel;
			var bhp = Horsepower;
			// With selfImprovement fixed at 1, handicap is 4 × grip + 2475; for grip 100, handicap
			// is 2875.
			var handicap = -25 * selfImprovement + 4 * gripLevel + 2500;

			var trackFactor = GetTrackFactor(trackType);
			var bhpFactor1 = GetBhpFactor1(trackType) * bhp;
			var bhpFactor2 = GetBhpFactor2(trackType) * bhp * bhp;
			var handicapFactor1 = GetHandicapFactor1(trackType) * handicap;
			var handicapFactor2 = GetHandicapFactor2(trackType) * handicap * handicap;

			// Each term takes its coefficient from one of the getters below, all switched on the
			// same track type.
			return trackFactor - bhpFactor1 + bhpFactor2 - handicapFactor1 + handicapFactor2;
		}


		/// <summary>
		/// Every coefficient getter throws ArgumentOutOfRangeException for a track type other than
		/// these three, so a new track type needs a case in all five.
		/// </summary>
		private double GetTrackFactor(TrackTypeValue trackType)
		{
			switch (trackType)
			{
				case TrackTypeValue.Medium:
					return 102085;

				case TrackTypeValue.Slow:
					return 99059.9;

				case TrackTypeValue.Fast:
					return 136416;

				default:
					throw new ArgumentOutOfRangeException("trackType", trackType, null);
			}
		}

		private double GetBhpFactor1(TrackTypeValue trackType)
		{
			switch (trackType)
			{
				case TrackTypeValue.Medium:
					return 37.2884;

				case TrackTypeValue.Slow:
					return 29.845;

				case TrackTypeValue.Fast:
					return 67.6269;

				default:
					throw new ArgumentOutOfRangeException("trackType", trackType, null);
			}
		}

		private double GetBhpFactor2(TrackTypeValue trackType)
		{
			switch (trackType)
			{
				case TrackTypeValue.Medium:
					return 0.0142299;

				case TrackTypeValue.Slow:
					return 0.0112486;

				case TrackTypeValue.Fast:
					return 0.0253316;

				default:
					throw new ArgumentOutOfRangeException("trackType", trackType, null);
			}
		}

		private double GetHandicapFactor1(TrackTypeValue trackType)
		{
			switch (trackType)
			{
				case TrackTypeValue.Medium:
					return 21.0229;

				case TrackTypeValue.Slow:
					return 15.6459;

				case TrackTypeValue.Fast:
					return 12.63;

				default:
					throw new ArgumentOutOfRangeException("trackType", trackType, null);
			}
		}

		private double GetHandicapFactor2(TrackTypeValue trackType)
		{
			switch (trackType)
			{
				case TrackTypeValue.Medium:
					return 0.00697829;

				case TrackTypeValue.Slow:
					return 0.00603023;

				case TrackTypeValue.Fast:
					return 0.00453705;

				default:
					throw new ArgumentOutOfRangeException("trackType", trackType, null);
			}
		}
	}
}

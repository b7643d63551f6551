/*
 * Ranks every enabled, named driver by an estimated lap time for one track type, using either race
 * or qualifying grip. Each driver becomes a DriverPerformanceData that computes its own lap time.
 * The fastest lap time becomes the reference, each driver's time is turned into a ratio against
 * it, and the list is sorted and numbered by that ratio. The shared main view model is read to
 * flag the driver currently being edited.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ArgEditor.Features.CarSet;
using ArgEditor.Features.CarSet.DriverPerformance;
using ArgEditor.Features.Main;

namespace ArgEditor.Interactors
{
	public class DriverPerformanceCalculator
	{
		public IList<DriverPerformanceItemViewModel> Calculate(List<TeamViewModel> teams, PerformanceMetric metric, TrackTypeValue trackType)
		{
			var performanceData = new List<DriverPerformanceData>();

			foreach (var team in teams)
			{
				// Blank or whitespace-only names are skipped as well as disabled drivers, so a
				// team can add zero, one or two entries.
				if (team.Drivers[0].Enabled && team.Drivers[0].Name.Trim().Length > 0)
				{
					var performance = new DriverPerformanceData(team.Drivers[0], team.Horsepower, metric);
					performanceData.Add(performance);
				}

				if (team.Drivers[1].Enabled && team.Drivers[1].Name.Trim().Length > 0)
				{
					var performance = new DriverPerformanceData(team.Drivers[1], team.Horsepower, metric);
					performanceData.Add(performance);
				}
			}

			var unrankedViewModels = new List<DriverPerformanceItemViewModel>();
			foreach (var data in performanceData)
			{
				unrankedViewModels.Add(new DriverPerformanceItemViewModel
				{
					DriverName = data.Name,
					Number = data.Number,
					LapTime = data.CalculateLapTime(trackType)
				});
			}

			// This first list exists only to find the fastest driver. With no qualifying drivers
			// there is no reference time, so an empty list is returned.
			var bestDriverViewModel = unrankedViewModels.OrderBy(d => d.LapTime).FirstOrDefault();
			if (bestDriverViewModel == null)
				return new List<DriverPerformanceItemViewModel>();

			var bestDriver = performanceData.First(d => d.Name.Equals(bestDriverViewModel.DriverName));

			var relativePerformanceList = new List<DriverPerformanceItemViewModel>();
			foreach (var data in performanceData)
			{
				var item = new DriverPerformanceItemViewModel
				{
					DriverName = data.Name,
					Number = data.Number,
					IsCurrentlyBeingEdited = IsBeingEdited(data, metric),
					RelativePerformance = data.GetRelativePerformanceVsLapTime(bestDriver.CalculateLapTime(trackType), trackType)
				};

				relativePerformanceList.Add(item);
			}

			var rankedList = relativePerformanceList.OrderBy(d => d.RelativePerformance).ToList();
			foreach (var item in rankedList)
			{
				// IndexOf finds each item's own position in the sorted list, so ranks run 1, 2, 3
				// even when two ratios tie.
				item.Rank = rankedList.IndexOf(item) + 1;
			}

			return rankedList;
		}

		/// <summary>
		/// True when the driver's number matches either edited index. The metric must also match
		/// unless the main view model asks to ignore it. With no main view model, nothing is
		/// flagged.
		/// </summary>
		private bool IsBeingEdited(DriverPerformanceData item, PerformanceMetric metric)
		{
			var mainViewModel = MainViewModelPasserArounder.MainViewModel;
			if (mainViewModel == null)
				return false;

			if (mainViewModel.IsEditingIgnoreMetric)
				return mainViewModel.IsEditingDriverIndex1 == item.Number || mainViewModel.IsEditingDriverIndex2 == item.Number;

			return (mainViewModel.IsEditingDriverIndex1 == item.Number || mainViewModel.IsEditingDriverIndex2 == item.Number) &&
				mainViewModel.IsEditingDriverType == metric;
		}
	}
}

/*
 * Ranks drivers by estimated lap time on one track type. Calculate builds a DriverPerformanceData
 * for each enabled, named driver and takes the fastest lap time as the reference. It then
 * expresses every driver as a ratio to that time and numbers them from 1 in ascending order, so
 * the fastest driver is rank 1 with a ratio of 1.0. IsBeingEdited flags the rows the main view
 * model reports as under edit.
 */
using System.Collections.Generic;
using System.Linq;
using ArgEditor.Features.Main;

namespace ArgEditor.Features.CarSet.DriverPerformance
{
    public class DriverPerformanceCalculator
    {
        public IList<DriverPerformanceItemViewModel> Calculate(List<TeamViewModel> teams, PerformanceMetric metric, TrackTypeValue trackType)
        {
            var data = new List<DriverPerformanceData>();

            foreach (var teamViewModel in teams)
            {
                // Only the first two drivers of each team are considered, and a blank or
                // whitespace-only name excludes a driver.
                if (teamViewModel.Drivers[0].Enabled && teamViewModel.Drivers[0].Name.Trim().Length > 0)
                {
                    var d1 = new DriverPerformanceData(teamViewModel.Drivers[0], teamViewModel.Horsepower, metric);
                    data.Add(d1);
                }

                if (teamViewModel.Drivers[1].Enabled && teamViewModel.Drivers[1].Name.Trim().Length > 0)
                {
                    var d2 = new DriverPerformanceData(teamViewModel.Drivers[1], teamViewModel.Horsepower, metric);
                    data.Add(d2);
                }
            }

            var lapTimeDriverViewModels = new List<DriverPerformanceItemViewModel>();
            foreach (var driverPerformanceData in data)
            {
                lapTimeDriverViewModels.Add(new DriverPerformanceItemViewModel
                {
                    DriverName = driverPerformanceData.Name,
                    Number = driverPerformanceData.Number,
                    LapTime = driverPerformanceData.CalculateLapTime(trackType),
                });
            }

            var bestDriverViewModel = lapTimeDriverViewModels
                .OrderBy(d => d.LapTime)
                .FirstOrDefault();

            // If no driver is eligible, the result is an empty list.
            if (bestDriverViewModel == null) { return new List<DriverPerformanceItemViewModel>(); }

            var bestDriver = data.First(d => d.Name.Equals(bestDriverViewModel.DriverName));

            var driverViewModels = new List<DriverPerformanceItemViewModel>();
            foreach (var driverPerformanceData in data)
            {
                // With a best lap of 100.0 and a driver's lap of 101.5, RelativePerformance is 1 +
                // 1.5 / 100.0 = 1.015.
                var driverViewModel = new DriverPerformanceItemViewModel
                {
                    DriverName = driverPerformanceData.Name,
                    Number = driverPerformanceData.Number,
                    IsCurrentlyBeingEdited = IsBeingEdited(driverPerformanceData, metric),
                    RelativePerformance = driverPerformanceData.GetRelativePerformanceVsLapTime(bestDriver.CalculateLapTime(trackType), trackType)
                };
                driverViewModels.Add(driverViewModel);
            }

            // OrderBy is stable, so equal ratios keep team order, and Rank is the 1-based position
            // in this sorted list.
            var sortedByRelativePerformance = driverViewModels.OrderBy(d => d.RelativePerformance).ToList();
            foreach (var item in sortedByRelativePerformance)
            {
                item.Rank = sortedByRelativePerformance.IndexOf(item) + 1;
            }

            return sortedByRelativePerformance;
        }

        /// <summary>
        /// When IsEditingIgnoreMetric is set, it is enough for either edit index to match the
        /// driver number; otherwise the edited metric must also be the one being ranked. Returns
        /// false when no MainViewModel has been registered.
        /// </summary>
        private bool IsBeingEdited(DriverPerformanceData item, PerformanceMetric metric)
        {
            var mainViewModel = MainViewModelPasserArounder.MainViewModel;
            if (mainViewModel == null) { return false; }

            if (mainViewModel.IsEditingIgnoreMetric)
            {
                return mainViewModel.IsEditingDriverIndex1 == item.Number || mainViewModel.IsEditingDriverIndex2 == item.Number;
            }
            return (mainViewModel.IsEditingDriverIndex1 == item.Number || mainViewModel.IsEditingDriverIndex2 == item.Number) && mainViewModel.IsEditingDriverType == metric;
        }
    }
}

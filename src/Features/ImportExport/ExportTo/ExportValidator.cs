/*
 * Decides whether the car set can be written to GP.EXE: no two active drivers may share a number,
 * and at least a full grid of drivers must be active.
 */
using System.Linq;
using ArgEditor.Features.Main;

namespace ArgEditor.Features.ImportExport.ExportTo
{
    public static class ExportValidator
    {
        public const int MinimumActiveDrivers = 26;

        public static CanExportToExeStatus CanExportToExe(MainViewModel viewModel)
        {
            // Every numbered driver counts: the writer looks drivers up by number among all of them.
            var activeNumbers = viewModel.Drivers
                .Where(d => d.Enabled && d.Team.Enabled)
                .Select(d => d.Number)
                .ToList();

            if (activeNumbers.Distinct().Count() != activeNumbers.Count)
            {
                return CanExportToExeStatus.SharedDriverNumbers;
            }

            if (viewModel.SupportedDrivers.Count(d => d.Enabled && d.Team.Enabled) < MinimumActiveDrivers)
            {
                return CanExportToExeStatus.TooFewActiveDrivers;
            }

            return CanExportToExeStatus.OK;
        }

        public static string GetMessageForStatus(CanExportToExeStatus status)
        {
            switch (status)
            {
                case CanExportToExeStatus.SharedDriverNumbers:
                    return "Two or more drivers share the same number. Give each driver a number of its own and try again!";
                case CanExportToExeStatus.TooFewActiveDrivers:
                    return $"At least {MinimumActiveDrivers} drivers must have a number. Please add drivers and try again!";
                default:
                    return string.Empty;
            }
        }
    }
}

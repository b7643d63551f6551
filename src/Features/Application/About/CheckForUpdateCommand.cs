/*
 * Runs an update check for the about tab and shows one of three outcomes by switching the view
 * model's label flags: could not retrieve, new version available, or already latest.
 */
using System.Windows;
using ArgEditor.Infrastructure;

namespace ArgEditor.Features.Application.About
{
    public class CheckForUpdateCommand : CommandBase
    {
        public override void Execute(object parameter)
        {
            // Any parameter other than the about view model is ignored.
            if (!(parameter is AboutTabViewModel model))
            {
                return;
            }

            // Resetting first keeps a label from an earlier check from staying visible.
            model.VersionUnableToRetrieveLabel = Visibility.Collapsed;
            model.VersionLatestLabel = Visibility.Collapsed;
            model.VersionNewAvailable = Visibility.Collapsed;

            var updateChecker = new VersionChecker();
            // A null or empty result counts as a failed lookup, and LatestVersion then keeps its
            // previous value.
            var latestVersion = updateChecker.GetLatestVersion();

            if (string.IsNullOrEmpty(latestVersion))
            {
                model.VersionUnableToRetrieveLabel = Visibility.Visible;
                return;
            }

            model.LatestVersion = latestVersion;

            // When Compare returns true the new-version label is shown; otherwise the current
            // version counts as the latest.
            if (updateChecker.Compare(model.CurrentVersion, latestVersion))
            {
                model.VersionNewAvailable = Visibility.Visible;
                return;
            }

            model.VersionLatestLabel = Visibility.Visible;
        }
    }
}

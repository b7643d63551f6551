/*
 * Runs an update check for the About tab. It resets the tab's three version labels, asks a
 * VersionChecker for the latest version, and then makes exactly one label visible depending on the
 * result.
 */
using System.Windows;
using VersionChecker = ArgEditor.Features.Application.About.VersionChecker;
using ArgEditor.ViewModels;
using ArgEditor.Infrastructure;

namespace ArgEditor.Commands
{
    public class CheckForUpdateCommand : CommandBase
    {
        public override void Execute(object parameter)
        {
            var viewModel = parameter as AboutTabViewModel;

            if (viewModel == null)
            {
                return;
            }

            // All three labels are hidden first, so a result from an earlier check never stays
            // visible next to the new one.
            viewModel.VersionUnableToRetrieveLabel = Visibility.Collapsed;
            viewModel.VersionLatestLabel = Visibility.Collapsed;
            viewModel.VersionNewAvailable = Visibility.Collapsed;

            var versionChecker = new VersionChecker();
            var latestVersion = versionChecker.GetLatestVersion();

            // A null or empty answer means the latest version could not be fetched, and
            // LatestVersion keeps its previous value.
            if (string.IsNullOrEmpty(latestVersion))
            {
                viewModel.VersionUnableToRetrieveLabel = Visibility.Visible;
                return;
            }

            viewModel.LatestVersion = latestVersion;

            // When Compare returns true for the current and latest versions, the update notice is
            // shown; any other result falls through to the up-to-date label.
            if (versionChecker.Compare(viewModel.CurrentVersion, latestVersion))
            {
                viewModel.VersionNewAvailable = Visibility.Visible;
                return;
            }

            viewModel.VersionLatestLabel = Visibility.Visible;
        }
    }
}

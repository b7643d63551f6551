/*
 * Holds the state an About view binds to: the running assembly's version, a latest-version string
 * and three Visibility flags, plus six command objects. The constructor reads the version from the
 * executing assembly, leaves the latest version empty and collapses every flag, so nothing
 * version-related shows until something sets them. Each setter goes through SetProperty, given a
 * lambda naming the property.
 */
using ArgEditor.Commands;
using ArgEditor.Infrastructure;
using System;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows;
using System.Windows.Input;

namespace ArgEditor.ViewModels
{
    public class AboutTabViewModel : BaseViewModel
    {
        private string _currentVersion;
        private string _latestVersion;
        private Visibility _versionLatestLabel;
        private Visibility _versionUnableToRetrieveLabel;
        private Visibility _versionNewAvailable;

        public AboutTabViewModel()
        {
            // GetExecutingAssembly is the assembly holding this class; Version.ToString yields its
            // four parts, e.g. 1.2.0.0.
            CurrentVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            // Empty rather than null, so bound text shows nothing.
            LatestVersion = string.Empty;
            // Collapsed hides the element and frees its layout space, unlike Hidden.
            VersionLatestLabel = Visibility.Collapsed;
            VersionUnableToRetrieveLabel = Visibility.Collapsed;
            VersionNewAvailable = Visibility.Collapsed;
        }

        #region Properties

        /// <summary>
        /// Each command is built once per view model and exposed read-only, so it needs no change
        /// notification.
        /// </summary>
        public ICommand CheckForUpdateCommand { get; } = new CheckForUpdateCommand();
        public ICommand OpenDownloadPageCommand { get; } = new OpenDownloadPageCommand();
        public ICommand HelpDocsCommand { get; } = new HelpDocsCommand();
        public ICommand OpenArgDataPageCommand { get; } = new OpenArgDataPageCommand();
        public ICommand OpenCommunityWebSiteCommand { get; } = new OpenCommunityWebSiteCommand();
        public ICommand OpenGoogleGroupsWebSiteCommand { get; } = new OpenGoogleGroupsWebSiteCommand();

        public string CurrentVersion
        {
            get { return _currentVersion; }
            // The lambda names the property for SetProperty instead of a string literal.
            set { SetProperty(ref _currentVersion, value, () => CurrentVersion); }
        }

        public string LatestVersion
        {
            get { return _latestVersion; }
            set { SetProperty(ref _latestVersion, value, () => LatestVersion); }
        }

        public Visibility VersionLatestLabel
        {
            get { return _versionLatestLabel; }
            set { SetProperty(ref _versionLatestLabel, value, () => VersionLatestLabel); }
        }

        public Visibility VersionUnableToRetrieveLabel
        {
            get { return _versionUnableToRetrieveLabel; }
            set { SetProperty(ref _versionUnableToRetrieveLabel, value, () => VersionUnableToRetrieveLabel); }
        }

        public Visibility VersionNewAvailable
        {
            get { return _versionNewAvailable; }
            set { SetProperty(ref _versionNewAvailable, value, () => VersionNewAvailable); }
        }

        #endregion
    }
}

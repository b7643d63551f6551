/*
 * Holds the state that the about tab binds to: the running assembly's version, the latest version
 * found by an update check, and three visibility flags for the result labels.
 * CheckForUpdateCommand receives this view model as its parameter and writes LatestVersion and the
 * flags back to it. The view sees that outcome through the change notifications that SetProperty
 * raises. The other commands open help and web pages and do not touch this state.
 */
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using ArgEditor.Features.Application.Shared;
using ArgEditor.Infrastructure;

namespace ArgEditor.Features.Application.About
{
    public class AboutTabViewModel : BaseViewModel
    {
        public AboutTabViewModel()
        {
            // The version comes from the assembly metadata, so it is always the full four-part
            // form, for example 1.2.0.0.
            this.CurrentVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            this.LatestVersion = string.Empty;
            // All three result labels start collapsed, so no outcome is shown until a check has
            // run.
            this.VersionLatestLabel = Visibility.Collapsed;
            this.VersionUnableToRetrieveLabel = Visibility.Collapsed;
            this.VersionNewAvailable = Visibility.Collapsed;
        }

        /// <summary>
        /// Each command is created once per view model and exposed read-only for binding.
        /// </summary>
        public ICommand CheckForUpdateCommand { get; } = new CheckForUpdateCommand();
        public ICommand OpenDownloadPageCommand { get; } = new OpenDownloadPageCommand();
        public ICommand HelpDocsCommand { get; } = new HelpDocsCommand();
        public ICommand OpenArgDataPageCommand { get; } = new OpenArgDataPageCommand();
        public ICommand OpenCommunityWebSiteCommand { get; } = new OpenCommunityWebSiteCommand();
        public ICommand OpenGoogleGroupsWebSiteCommand { get; } = new OpenGoogleGroupsWebSiteCommand();
        /// <summary>
        /// This is the only command given its address at construction; the other commands hard-code
        /// their own.
        /// </summary>
        public ICommand OpenAcknowledgementsPageCommand { get; } = new OpenWebSitePageCommand(@"https://www.gp-utilities.example/acknowledgements/");

        private string _currentVersion;
        public string CurrentVersion
        {
            get => this._currentVersion;
            set => this.SetProperty(ref _currentVersion, value, () => this.CurrentVersion);
        }

        private string _latestVersion;
        public string LatestVersion
        {
            get => this._latestVersion;
            set => this.SetProperty(ref _latestVersion, value, () => this.LatestVersion);
        }

        /// <summary>
        /// After CheckForUpdateCommand finishes, exactly one of the three label flags is Visible,
        /// because it collapses all of them before deciding.
        /// </summary>
        private Visibility _versionLatestLabel;
        public Visibility VersionLatestLabel
        {
            get => this._versionLatestLabel;
            set => this.SetProperty(ref _versionLatestLabel, value, () => this.VersionLatestLabel);
        }

        private Visibility _versionUnableToRetrieveLabel;
        public Visibility VersionUnableToRetrieveLabel
        {
            get => this._versionUnableToRetrieveLabel;
            set => this.SetProperty(ref _versionUnableToRetrieveLabel, value, () => this.VersionUnableToRetrieveLabel);
        }

        private Visibility _versionNewAvailable;
        public Visibility VersionNewAvailable
        {
            get => this._versionNewAvailable;
            set => this.SetProperty(ref _versionNewAvailable, value, () => this.VersionNewAvailable);
        }
    }
}

/*
 * The editor's whole state: 20 teams of two drivers (Drivers holds all 40 in team order), the
 * selected team, helmet and menu image, the palette, the points system, the game settings, the
 * driver performance ranking and the tabs shown, with the commands that the screens bind. A
 * change to a driver's grip, number or name or to a team's horsepower re-ranks the performance
 * list, except while a file is loading.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using ArgEditor.Commands;
using ArgEditor.Features.Application.About;
using ArgEditor.Features.Application.Shared;
using ArgEditor.Features.CarSet;
using ArgEditor.Features.CarSet.DriverPerformance;
using ArgEditor.Features.CarSet.HelmetColors;
using ArgEditor.Features.CarSet.MenuImages;
using ArgEditor.Features.CarSet.PointsSystem;
using ArgEditor.Features.CarSetupEditing;
using ArgEditor.Features.GameSettings;
using ArgEditor.Features.Palette;
using ArgEditor.Features.Persistence;
using ArgEditor.Features.Persistence.LoadCarSet;
using ArgEditor.Features.Persistence.SaveCarSet;
using ArgEditor.Features.UndoRedo;
using ArgEditor.Infrastructure;

namespace ArgEditor.Features.Main
{
    /// <summary>
    /// Created once per main window and used as its data context. The constructor builds every team
    /// and driver before anything binds. Code elsewhere reads Teams[i] and Drivers[i] by position
    /// (the name file loader and saver do), so their order is part of the contract.
    /// </summary>
    public class MainViewModel : BaseViewModel
    {
        private TeamViewModel _selectedTeam;
        private HelmetViewModel _selectedHelmet;
        private MenuImageViewModel _selectedMenuImage;
        private int _playerHorsepower;
        private int _generalGripLevel;
        private int _chanceOfRainPercent;
        private bool _rainAtFirstTrack;
        private bool _syncDriverPerformance;
        private bool _isLoading;
        /// <summary>
        /// The ranking uses the Race metric until the user switches it.
        /// </summary>
        private PerformanceMetric _driverPerformanceMetric = PerformanceMetric.Race;
        private TrackType _selectedTrackType;
        /// <summary>
        /// Both editing indices start at 99. A setter that changes either one rebuilds the
        /// performance ranking.
        /// </summary>
        private int _isEditingDriverIndex1 = 99;
        private int _isEditingDriverIndex2 = 99;
        private PerformanceMetric _isEditingDriverType;
        private bool _isEditingIgnoreMetric;
        private int _selectedMainTabIndex;
        private int _selectedCarSetTabIndex;
        /// <summary>
        /// Starts as an empty list so bindings see a list before the first ranking is built. Each
        /// rebuild replaces the list with a new one rather than refilling it.
        /// </summary>
        private IList<DriverPerformanceItemViewModel> _driverPerformanceList = new List<DriverPerformanceItemViewModel>();

        /// <summary>
        /// Builds TeamCount teams of two drivers each, registers them for ranking updates, sets up
        /// the track types and selects the first team, helmet and menu image. The ranking itself is
        /// not built here.
        /// </summary>
        public MainViewModel()
        {
            Teams = new List<TeamViewModel>();
            Drivers = new List<DriverViewModel>();

            // Every portrait starts empty; the empty picture is drawn once and shared.
            var emptyMenuImage = new MenuImageViewModel(null);
            emptyMenuImage.SetDefault();

            // Only the first TeamCountSupported teams get driver numbers: team i gets 2i+1 and
            // 2i+2, so team 0 gets 1 and 2 and team 3 gets 7 and 8. Drivers of the remaining teams
            // both get 0.
            for (var i = 0; i < ArgEditorConstants.TeamCount; i++)
            {
                var supported = i < ArgEditorConstants.TeamCountSupported;
                var team = new TeamViewModel(i, string.Empty, string.Empty,
                    new DriverViewModel(supported ? (byte)(i * 2 + 1) : (byte)0, string.Empty, 0, 0),
                    new DriverViewModel(supported ? (byte)(i * 2 + 2) : (byte)0, string.Empty, 0, 0));

                foreach (var driver in team.Drivers)
                {
                    // The back-reference is set before the driver is added, so a driver reached
                    // through Drivers can always find its team.
                    driver.Team = team;
                    // Each driver's pixel data comes from GetDefault. Both of its pictures are the
                    // shared ones drawn above, so no image is drawn per driver.
                    driver.MenuImage.PixelData = driver.MenuImage.GetDefault();
                    driver.MenuImage.Image = emptyMenuImage.Image;
                    driver.MenuImage.MagnifiedImage = emptyMenuImage.MagnifiedImage;
                    // Drivers and teams both report to Performance_PropertyChanged, which rebuilds
                    // the ranking only for the property names it lists.
                    driver.PropertyChanged += Performance_PropertyChanged;
                    // Drivers are appended two per team, in team order, so team t's drivers sit at
                    // Drivers[2t] and Drivers[2t+1].
                    Drivers.Add(driver);
                }

                team.UpdateEnabledFlag();
                team.PropertyChanged += Performance_PropertyChanged;
                Teams.Add(team);
            }

            // Medium is listed first, so it becomes the starting track type at index 0.
            TrackTypes = new List<TrackType>
            {
                new TrackType("Medium", TrackTypeValue.Medium),
                new TrackType("Slow", TrackTypeValue.Slow),
                new TrackType("Fast", TrackTypeValue.Fast)
            };
            // The field is set directly, not through the property, so no PropertyChanged is raised
            // and no ranking is built during construction.
            _selectedTrackType = TrackTypes[0];

            // Selecting team 0 marks it as the only selected team. Setting SelectedMenuImage from
            // its null start also marks the first driver's image as the only selected one.
            SelectTeamByIndex(0);
            SelectedHelmet = Drivers[0].Helmet;
            SelectedMenuImage = Drivers[0].MenuImage;
        }

        /// <summary>
        /// Holds TeamCount teams in index order, filled once by the constructor.
        /// </summary>
        public List<TeamViewModel> Teams { get; }

        /// <summary>
        /// Holds two drivers per team in team order, including the drivers of teams past
        /// TeamCountSupported.
        /// </summary>
        public List<DriverViewModel> Drivers { get; }

        /// <summary>
        /// The drivers of the 18 teams that the game supports, whose helmets and menu images can be
        /// edited.
        /// </summary>
        public List<DriverViewModel> SupportedDrivers => Drivers.Take(ArgEditorConstants.DriverCountSupported).ToList();

        public PaletteViewModel Palette { get; } = new PaletteViewModel();

        public PointsSystemViewModel PointsSystem { get; } = new PointsSystemViewModel();

        public DamageSettingsViewModel DamageSettings { get; } = new DamageSettingsViewModel();

        public SetupTabViewModel SetupTab { get; } = new SetupTabViewModel();

        public AboutTabViewModel AboutTab { get; } = new AboutTabViewModel();

        public List<TrackType> TrackTypes { get; }

        public TeamViewModel SelectedTeam
        {
            get => _selectedTeam;
            set => SetProperty(ref _selectedTeam, value, () => SelectedTeam);
        }

        /// <summary>
        /// An index outside the list is ignored without error. Otherwise every team's IsSelected is
        /// rewritten, so exactly one team is true, and only then is SelectedTeam set. Setting
        /// SelectedTeam directly does not touch IsSelected, so the flags would go stale.
        /// </summary>
        public void SelectTeamByIndex(int index)
        {
            if (index < 0 || index >= Teams.Count)
            {
                return;
            }

            foreach (var team in Teams)
            {
                team.IsSelected = team == Teams[index];
            }

            SelectedTeam = Teams[index];
        }

        public HelmetViewModel SelectedHelmet
        {
            get => _selectedHelmet;
            set => SetProperty(ref _selectedHelmet, value, () => SelectedHelmet);
        }

        public MenuImageViewModel SelectedMenuImage
        {
            get => _selectedMenuImage;
            set
            {
                // The IsSelected flags are rewritten only when the selection actually changes, and
                // then across all drivers, so at most one image is marked. Setting null clears
                // every flag.
                if (SetProperty(ref _selectedMenuImage, value, () => SelectedMenuImage))
                {
                    foreach (var driver in Drivers)
                    {
                        driver.MenuImage.IsSelected = driver.MenuImage == value;
                    }
                }
            }
        }

        public int PlayerHorsepower
        {
            get => _playerHorsepower;
            set => SetProperty(ref _playerHorsepower, value, () => PlayerHorsepower);
        }

        public int GeneralGripLevel
        {
            get => _generalGripLevel;
            set => SetProperty(ref _generalGripLevel, value, () => GeneralGripLevel);
        }

        public int ChanceOfRainPercent
        {
            get => _chanceOfRainPercent;
            set => SetProperty(ref _chanceOfRainPercent, value, () => ChanceOfRainPercent);
        }

        public bool RainAtFirstTrack
        {
            get => _rainAtFirstTrack;
            set => SetProperty(ref _rainAtFirstTrack, value, () => RainAtFirstTrack);
        }

        public bool SyncDriverPerformance
        {
            get => _syncDriverPerformance;
            set => SetProperty(ref _syncDriverPerformance, value, () => SyncDriverPerformance);
        }

        /// <summary>
        /// While true, UpdateDriverPerformanceList returns at once, so a load that sets many names
        /// and grip levels does not re-rank after each one. Clearing the flag does not rebuild by
        /// itself, so a loader must call UpdateDriverPerformanceList afterwards, as
        /// LoadCarSetCommand does.
        /// </summary>
        public bool IsLoading
        {
            get => _isLoading;
            set => SetProperty(ref _isLoading, value, () => IsLoading);
        }

        public int SelectedMainTabIndex
        {
            get => _selectedMainTabIndex;
            set => SetProperty(ref _selectedMainTabIndex, value, () => SelectedMainTabIndex);
        }

        public int SelectedCarSetTabIndex
        {
            get => _selectedCarSetTabIndex;
            set => SetProperty(ref _selectedCarSetTabIndex, value, () => SelectedCarSetTabIndex);
        }

        #region Driver performance

        /// <summary>
        /// A change of metric re-ranks at once, as does a change of track type or of either editing
        /// index below.
        /// </summary>
        public PerformanceMetric DriverPerformanceMetric
        {
            get => _driverPerformanceMetric;
            set
            {
                if (SetProperty(ref _driverPerformanceMetric, value, () => DriverPerformanceMetric))
                {
                    UpdateDriverPerformanceList();
                }
            }
        }

        public TrackType SelectedTrackType
        {
            get => _selectedTrackType;
            set
            {
                if (SetProperty(ref _selectedTrackType, value, () => SelectedTrackType))
                {
                    UpdateDriverPerformanceList();
                }
            }
        }

        public int IsEditingDriverIndex1
        {
            get => _isEditingDriverIndex1;
            set
            {
                if (SetProperty(ref _isEditingDriverIndex1, value, () => IsEditingDriverIndex1))
                {
                    UpdateDriverPerformanceList();
                }
            }
        }

        public int IsEditingDriverIndex2
        {
            get => _isEditingDriverIndex2;
            set
            {
                if (SetProperty(ref _isEditingDriverIndex2, value, () => IsEditingDriverIndex2))
                {
                    UpdateDriverPerformanceList();
                }
            }
        }

        /// <summary>
        /// Unlike the editing indices, this value and IsEditingIgnoreMetric are only stored and
        /// notified. Changing them does not rebuild the ranking.
        /// </summary>
        public PerformanceMetric IsEditingDriverType
        {
            get => _isEditingDriverType;
            set => SetProperty(ref _isEditingDriverType, value, () => IsEditingDriverType);
        }

        public bool IsEditingIgnoreMetric
        {
            get => _isEditingIgnoreMetric;
            set => SetProperty(ref _isEditingIgnoreMetric, value, () => IsEditingIgnoreMetric);
        }

        /// <summary>
        /// The setter is private, so only UpdateDriverPerformanceList replaces the list. A new list
        /// instance always counts as a change and notifies.
        /// </summary>
        public IList<DriverPerformanceItemViewModel> DriverPerformanceList
        {
            get => _driverPerformanceList;
            private set => SetProperty(ref _driverPerformanceList, value, () => DriverPerformanceList);
        }

        /// <summary>
        /// Returns without change while loading or when no track type is selected. Otherwise a
        /// fresh calculator ranks all Teams for the current metric and track type value, and the
        /// result replaces DriverPerformanceList.
        /// </summary>
        public void UpdateDriverPerformanceList()
        {
            if (IsLoading || SelectedTrackType == null)
            {
                return;
            }

            DriverPerformanceList = new DriverPerformanceCalculator().Calculate(Teams, DriverPerformanceMetric, SelectedTrackType.Value);
        }

        /// <summary>
        /// Only these four property names trigger a rebuild, and the match is on the string alone.
        /// Any subscribed driver or team raising Name, RaceGripLevel, QualifyingGripLevel or
        /// Horsepower re-ranks, and every other property, such as Number, does not.
        /// </summary>
        private void Performance_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(DriverViewModel.Name):
                case nameof(DriverViewModel.RaceGripLevel):
                case nameof(DriverViewModel.QualifyingGripLevel):
                case nameof(TeamViewModel.Horsepower):
                    UpdateDriverPerformanceList();
                    break;
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Each command is created once, together with this view model. Those that take a
        /// FileDialog get their own instance. LoadCarSetCommand, for one, expects this view model
        /// as its Execute parameter and does nothing for any other parameter.
        /// </summary>
        public ICommand ExitApplicationCommand { get; } = new Application.Shared.ExitApplicationCommand();
        public ICommand HelpDocsCommand { get; } = new Application.Shared.HelpDocsCommand();
        public ICommand ShowWarningMessageCommand { get; } = new ShowWarningMessageCommand();
        public ICommand ShowErrorMessageCommand { get; } = new ShowErrorMessageCommand();
        public ICommand UndoCommand { get; } = new UndoBrokerCommand();
        public ICommand RedoCommand { get; } = new RedoBrokerCommand();

        public ICommand LoadCarSetCommand { get; } = new LoadCarSetCommand(new FileDialog());
        public ICommand SaveCarSetCommand { get; } = new SaveCarSetCommand(new FileDialog());
        public ICommand ImportFromExeCommand { get; } = new ImportFromExeCommand(new FileDialog());
        public ICommand ExportToExeCommand { get; } = new ExportToExeCommand(new FileDialog());
        public ICommand ImportFromNameFileCommand { get; } = new ImportFromNameFileCommand(new FileDialog());
        public ICommand ExportToNameFileCommand { get; } = new ExportToNameFileCommand(new FileDialog());
        public ICommand DisplayImportWizardCommand { get; } = new DisplayImportWizardCommand();
        public ICommand DisplayExportWizardCommand { get; } = new DisplayExportWizardCommand();
        public ICommand DisplayGameSettingsImportWizardCommand { get; } = new DisplayGameSettingsImportWizardCommand();
        public ICommand DisplayGameSettingsExportWizardCommand { get; } = new DisplayGameSettingsExportWizardCommand();

        public ICommand PerformanceCopyQualifyingToRaceCommand { get; } = new PerformanceCopyQualifyingToRaceCommand();
        public ICommand PerformanceCopyRaceToQualifyingCommand { get; } = new PerformanceCopyRaceToQualifyingCommand();

        public ICommand CopyCarToClipboardCommand { get; } = new CopyCarToClipboardCommand();
        public ICommand PasteCarFromClipboardCommand { get; } = new PasteCarFromClipboardCommand();
        public ICommand UndoCarPitCrewPaintingActionCommand { get; } = new UndoCarPitCrewPaintingActionCommand();
        public ICommand RedoCarPitCrewPaintingActionCommand { get; } = new RedoCarPitCrewPaintingActionCommand();

        public ICommand CopyHelmetToClipboardCommand { get; } = new CopyHelmetToClipboardCommand();
        public ICommand PasteHelmetFromClipboardCommand { get; } = new PasteHelmetFromClipboardCommand();
        public ICommand UndoHelmetPaintingActionCommand { get; } = new UndoHelmetPaintingActionCommand();
        public ICommand RedoHelmetPaintingActionCommand { get; } = new RedoHelmetPaintingActionCommand();
        public ICommand BrowseHelmetColorsCommand { get; } = new BrowseHelmetColorsCommand(new FileDialog());

        public ICommand ClearMenuImageCommand { get; } = new ClearMenuImageCommand();
        public ICommand PasteMenuImageFromClipboardCommand { get; } = new PasteMenuImageFromClipboardCommand();
        public ICommand UndoMenuImageActionCommand { get; } = new UndoMenuImageActionCommand();
        public ICommand RedoMenuImageActionCommand { get; } = new RedoMenuImageActionCommand();
        public ICommand SaveMenuImageToFileCommand { get; } = new SaveMenuImageToFileCommand(new FileDialog());
        public ICommand SelectedMenuImageFromDatCommand { get; } = new SelectedMenuImageFromDatCommand(new FileDialog());
        public ICommand LoadMenuImageFromFileCommand { get; } = new LoadMenuImageFromFileCommand();

        #endregion
    }
}

/*
 * The GP.EXE sections ticked in an import or export wizard, all ticked at first. The car set
 * sections can be set at once; the game settings sections (player horsepower, AI grip, weather,
 * damage) are left as they are, so a game-settings-only wizard clears the car set ones.
 */
using ArgEditor.Features.Main;
using ArgEditor.Infrastructure;

namespace ArgEditor.Features.ImportExport
{
    /// <summary>
    /// Abstract base for the wizards that pick GP.EXE sections. It holds the main view model the
    /// wizard works on and one flag per section. Each flag is a plain bool, read and written
    /// through a property that notifies the view.
    /// </summary>
    public abstract class SectionSelectionViewModel : BaseViewModel
    {
        /// <summary>
        /// The main view model is stored as given, with no null check, and the MainViewModel
        /// property exposes that same instance for the wizard's whole life.
        /// </summary>
        protected SectionSelectionViewModel(MainViewModel mainViewModel)
        {
            MainViewModel = mainViewModel;
        }

        public MainViewModel MainViewModel { get; }

        /// <summary>
        /// Every flag's field starts true, so a new wizard shows each section ticked. Each setter
        /// goes through SetProperty, which raises PropertyChanged only when the value really
        /// changes, so re-ticking a ticked box is silent.
        /// </summary>
        private bool _applyCarColors = true;
        public bool ApplyCarColors
        {
            get => _applyCarColors;
            set => SetProperty(ref _applyCarColors, value, () => ApplyCarColors);
        }

        private bool _applyPitCrewColors = true;
        public bool ApplyPitCrewColors
        {
            get => _applyPitCrewColors;
            set => SetProperty(ref _applyPitCrewColors, value, () => ApplyPitCrewColors);
        }

        private bool _applyTeamHorsepower = true;
        public bool ApplyTeamHorsepower
        {
            get => _applyTeamHorsepower;
            set => SetProperty(ref _applyTeamHorsepower, value, () => ApplyTeamHorsepower);
        }

        private bool _applyDriverNumbers = true;
        public bool ApplyDriverNumbers
        {
            get => _applyDriverNumbers;
            set => SetProperty(ref _applyDriverNumbers, value, () => ApplyDriverNumbers);
        }

        private bool _applyDriverPerformanceValues = true;
        public bool ApplyDriverPerformanceValues
        {
            get => _applyDriverPerformanceValues;
            set => SetProperty(ref _applyDriverPerformanceValues, value, () => ApplyDriverPerformanceValues);
        }

        private bool _applyHelmetColors = true;
        public bool ApplyHelmetColors
        {
            get => _applyHelmetColors;
            set => SetProperty(ref _applyHelmetColors, value, () => ApplyHelmetColors);
        }

        /// <summary>
        /// The points system counts as a car set section here: SetAllCarSetCheckBoxes switches it
        /// together with the colour, team horsepower, number, performance and helmet flags.
        /// </summary>
        private bool _applyPointsSystem = true;
        public bool ApplyPointsSystem
        {
            get => _applyPointsSystem;
            set => SetProperty(ref _applyPointsSystem, value, () => ApplyPointsSystem);
        }

        private bool _applyPlayerHorsepowerValue = true;
        public bool ApplyPlayerHorsepowerValue
        {
            get => _applyPlayerHorsepowerValue;
            set => SetProperty(ref _applyPlayerHorsepowerValue, value, () => ApplyPlayerHorsepowerValue);
        }

        private bool _applyGeneralAIGrip = true;
        public bool ApplyGeneralAIGrip
        {
            get => _applyGeneralAIGrip;
            set => SetProperty(ref _applyGeneralAIGrip, value, () => ApplyGeneralAIGrip);
        }

        private bool _applyWeatherSettings = true;
        public bool ApplyWeatherSettings
        {
            get => _applyWeatherSettings;
            set => SetProperty(ref _applyWeatherSettings, value, () => ApplyWeatherSettings);
        }

        private bool _applyDamageSettings = true;
        public bool ApplyDamageSettings
        {
            get => _applyDamageSettings;
            set => SetProperty(ref _applyDamageSettings, value, () => ApplyDamageSettings);
        }

        /// <summary>
        /// Sets the seven car set flags one after another. Each assignment that changes a flag
        /// raises its own PropertyChanged, so one call can raise up to seven notifications. A call
        /// with the value every flag already holds raises none.
        /// </summary>
        public void SetAllCarSetCheckBoxes(bool value)
        {
            ApplyCarColors = value;
            ApplyPitCrewColors = value;
            ApplyTeamHorsepower = value;
            ApplyDriverNumbers = value;
            ApplyDriverPerformanceValues = value;
            ApplyHelmetColors = value;
            ApplyPointsSystem = value;
        }
    }
}

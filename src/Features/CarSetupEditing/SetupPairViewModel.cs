/*
 * Holds one circuit's race and qualifying setups and the captions shown for them. The constructor
 * stores the track name, builds both SetupViewModels with group names derived from it, then fills
 * the captions. Afterwards, toggling SeparateSetups rewrites the captions and shows or hides the
 * second setup. Load, save and copy commands are created per instance, and each single-setup file
 * command gets its own FileDialog.
 */
using ArgEditor.Features.Persistence;
using ArgEditor.Infrastructure;
using System.Windows;
using System.Windows.Input;

namespace ArgEditor.Features.CarSetupEditing
{
    public class SetupPairViewModel : BaseViewModel
    {
        public ICommand LoadSingleSetupFileCommand { get; } = new LoadSingleSetupFileCommand(new FileDialog());

        public ICommand SaveSingleSetupFileCommand { get; } = new SaveSingleSetupFileCommand(new FileDialog());

        public ICommand CopyRaceSetupToQualifyingCommand { get; } = new CopyRaceSetupToQualifyingCommand();

        public ICommand CopyQualifyingSetupToRaceCommand { get; } = new CopyQualifyingSetupToRaceCommand();

        private string _description = "";
        private bool _separateSetups;
        private string _setup1Description = "";
        private string _setup2Description = "";
        private Visibility _showSetup2;

        public SetupPairViewModel(string description)
        {
            Description = description;

            // Description is set first because both group names embed it, e.g. "Phoenix" yields
            // "RacePhoenixGroup" and "QualPhoenixGroup".
            RaceSetup = new SetupViewModel($"Race{Description}Group");
            QualifyingSetup = new SetupViewModel($"Qual{Description}Group");

            // Needed here because SeparateSetups starts false and its setter only refreshes on a
            // change; without this call the captions stay empty and ShowSetup2 keeps its default
            // of Visible.
            UpdateSetupDescriptions();
        }

        public string Description
        {
            get { return _description; }
            set { SetProperty(ref _description, value, () => Description); }
        }

        public string Setup1Description
        {
            get { return _setup1Description; }
            set { SetProperty(ref _setup1Description, value, () => Setup1Description); }
        }

        public string Setup2Description
        {
            get { return _setup2Description; }
            set { SetProperty(ref _setup2Description, value, () => Setup2Description); }
        }

        private void UpdateSetupDescriptions()
        {
            if (SeparateSetups)
            {
                Setup1Description = "Race Setup for " + Description;
                Setup2Description = "Qualifying Setup for " + Description;
                ShowSetup2 = Visibility.Visible;
            }
            else
            {
                Setup1Description = "Race and Qualifying Setup for " + Description;
                Setup2Description = string.Empty;
                // Hidden rather than Collapsed keeps the second setup's layout space reserved
                // while only one combined setup is edited.
                ShowSetup2 = Visibility.Hidden;
            }
        }

        public SetupViewModel RaceSetup { get; set; }

        public SetupViewModel QualifyingSetup { get; set; }

        public bool SeparateSetups
        {
            get { return _separateSetups; }
            set
            {
                if (SetProperty(ref _separateSetups, value, () => SeparateSetups))
                {
                    UpdateSetupDescriptions();
                }
            }
        }

        public Visibility ShowSetup2
        {
            get { return _showSetup2; }
            set { SetProperty(ref _showSetup2, value, () => ShowSetup2); }
        }
    }
}

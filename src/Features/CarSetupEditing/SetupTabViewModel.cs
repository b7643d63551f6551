/*
 * Backs the setup editing tab, which switches between one standalone setup and the multi-setup
 * list. SelectedTab decides which set of file buttons is shown: changing it recomputes both
 * visibility properties. The single-setup buttons appear on tab 0 and the multi-setup buttons on
 * tab 1. Each file command gets its own FileDialog, and the single and multi view models are
 * created once with the tab.
 */
using ArgEditor.Features.Persistence;
using ArgEditor.Infrastructure;
using System.Windows;
using System.Windows.Input;

namespace ArgEditor.Features.CarSetupEditing
{
    public class SetupTabViewModel : BaseViewModel
    {
        public ICommand LoadSingleSetupFileCommand { get; } = new LoadSingleSetupFileCommand(new FileDialog());

        public ICommand SaveSingleSetupFileCommand { get; } = new SaveSingleSetupFileCommand(new FileDialog());

        public ICommand LoadMultiSetupFileCommand { get; } = new LoadMultiSetupFileCommand(new FileDialog());

        public ICommand SaveMultiSetupFileCommand { get; } = new SaveMultiSetupFileCommand(new FileDialog());

        public ICommand CopyAllRaceToQualifyingSetupsCommand { get; } = new CopyAllRaceToQualifyingSetupsCommand();

        public ICommand CopyAllQualifyingToRaceSetupsCommand { get; } = new CopyAllQualifyingToRaceSetupsCommand();

        public SetupViewModel SingleSetupViewModel { get; set; } = new SetupViewModel("SingleSetup");

        public MultiSetupViewModel MultiSetupViewModel { get; set; } = new MultiSetupViewModel();

        public ICommand OpenTyreWearDatabaseWebSiteCommand { get; } = new OpenTyreWearDatabaseWebSiteCommand();

        public ICommand CopySetupToClipboardCommand { get; } = new CopySetupToClipboardCommand();

        public ICommand PasteSetupFromClipboardCommand { get; } = new PasteSetupFromClipboardCommand();

        private int _selectedTab;
        private Visibility _showSingleSetupFileActionButtonsVisibility;
        private Visibility _showMultiSetupFileActionButtonsVisibility;

        public SetupTabViewModel()
        {
            // Assigning 0 matches the field's default, so SetProperty reports no change and the
            // setter does not update visibility. The explicit call below is what collapses the
            // multi-setup buttons, which otherwise start as Visible.
            SelectedTab = 0;
            UpdateActionButtonsVisibility();
        }

        public int SelectedTab
        {
            get { return _selectedTab; }
            set
            {
                if (SetProperty(ref _selectedTab, value, () => SelectedTab))
                {
                    UpdateActionButtonsVisibility();
                }
            }
        }

        private void UpdateActionButtonsVisibility()
        {
            // Each flag is computed independently, so a tab index other than 0 or 1 collapses both
            // button sets.
            ShowSingleSetupFileActionButtonsVisibility = SelectedTab == 0 ? Visibility.Visible : Visibility.Collapsed;
            ShowMultiSetupFileActionButtonsVisibility = SelectedTab == 1 ? Visibility.Visible : Visibility.Collapsed;
        }

        public Visibility ShowSingleSetupFileActionButtonsVisibility
        {
            get { return _showSingleSetupFileActionButtonsVisibility; }
            set { SetProperty(ref _showSingleSetupFileActionButtonsVisibility, value, () => ShowSingleSetupFileActionButtonsVisibility); }
        }

        public Visibility ShowMultiSetupFileActionButtonsVisibility
        {
            get { return _showMultiSetupFileActionButtonsVisibility; }
            set { SetProperty(ref _showMultiSetupFileActionButtonsVisibility, value, () => ShowMultiSetupFileActionButtonsVisibility); }
        }
    }
}

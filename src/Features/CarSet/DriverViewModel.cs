/*
 * Holds one driver's editable number, name and race and qualifying grip levels for binding, and
 * keeps the derived values in step. A number change updates the display text and the enabled
 * state, which is pushed up to the owning team. It then refreshes the helmet warnings and asks the
 * shared main view model to rebuild its performance list. With the main view model's
 * SyncDriverPerformance on, the two grip levels mirror each other. Team must be assigned before
 * LongDescription is read, because that property reads Team.Name directly.
 */
using System;
using System.Linq;
using ArgEditor.Infrastructure;
using ArgEditor.Features.Main;

namespace ArgEditor.Features.CarSet
{
    public class DriverViewModel : BaseViewModel
    {
        private byte _number;
        private string _name;
        private byte _raceGripLevel;
        private byte _qualifyingGripLevel;
        private bool _enabled;

        private string _displayNumber;

        private bool _hasSameNumberAsOtherDriver;

        private bool _hasNumberWithoutName;

        /// <summary>
        /// Number is set while Helmet and Team are still null, so the null checks in the helpers
        /// and in Enabled let construction pass. A number of 0 returns at once, because the field
        /// already holds 0, so DisplayNumber stays null and Enabled stays false.
        /// </summary>
        public DriverViewModel(
            byte number, 
            string name, 
            byte raceGripLevel, 
            byte qualifyingGripLevel)
        {
            Number = number;
            Name = name;
            RaceGripLevel = raceGripLevel;
            QualifyingGripLevel = qualifyingGripLevel;

            // Helmet and MenuImage are created last and receive this driver; the Number setter
            // above skipped its helmet refresh because Helmet was still null then.
            Helmet = new HelmetColors.HelmetViewModel(this);
            MenuImage = new MenuImages.MenuImageViewModel(this);
        }

        public byte Number
        {
            get
            {
                return _number;
            }
            set
            {
                if (value.Equals(_number)) { return; }
                _number = value;
                OnPropertyChanged("Number");
                // Zero shows as blank and, through UpdateEnabledFlag, marks the driver inactive; 7
                // shows as "#7".
                DisplayNumber = value == 0
                    ? string.Empty
                    : "#" + value.ToString();
                // Enabled and the team state are updated before the helmet refreshes run, so both
                // refreshes see the new active state.
                UpdateEnabledFlag();

                UpdateHelmetWarningFlag();
                UpdateHelmetInactiveDriverWarningFlag();
                // The main view model is reached through the static MainViewModelPasserArounder;
                // the rebuild is skipped while it is null or loading, so filling drivers during a
                // load does not rebuild the list for each driver.
                if (MainViewModelPasserArounder.MainViewModel != null
                    && !MainViewModelPasserArounder.MainViewModel.IsLoading)
                {
                    MainViewModelPasserArounder.MainViewModel.UpdateDriverPerformanceList();
                }
            }
        }

        public string DisplayNumber
        {
            get 
            {
                return _displayNumber;
            }
            set
            {
                SetProperty(ref _displayNumber, value, () => DisplayNumber);
            }
        }

        private void UpdateHelmetWarningFlag()
        {
            if (Helmet != null)
            {
                Helmet.UpdateSpecialHelmetWarningFlag();
            }
        }

        private void UpdateHelmetInactiveDriverWarningFlag()
        {
            if (Helmet != null)
            {
                Helmet.UpdateHelmetInactiveDriverWarningFlag();
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                if (value.Equals(_name)) { return; }
                _name = value;
                OnPropertyChanged("Name");
                OnPropertyChanged("ShortName");
                OnPropertyChanged("LongDescription");
            }
        }

        public string ShortName
        {
            get
            {
                // Cuts the first word to its initial plus a period and keeps the rest, so "Driver
                // Two" gives "D. Two"; a null or blank name gives an empty string.
                if (String.IsNullOrWhiteSpace(_name))
                {
                    return string.Empty;
                }
                string[] nameArray = _name.Trim().Split(' ');
                if (nameArray.Length == 1)
                {
                    // There is no surname; do not append a period.
                    return _name;
                }
                var nameArrayDisplay = nameArray.Skip(1);
                string firstInitial = nameArray[0].Substring(0, 1) + ". ";
                return firstInitial + String.Join(" ", nameArrayDisplay);
            }
        }

        public byte RaceGripLevel
        {
            get
            {
                return _raceGripLevel;
            }
            set
            {
                if (value.Equals(_raceGripLevel)) { return; }
                _raceGripLevel = value;
                OnPropertyChanged("RaceGripLevel");

                // With sync on, setting one grip level copies it to the other, and the copy's
                // setter tries to copy back, but the equality check stops that second step.
                // Example: race set to 5 while qualifying is 3 sets qualifying to 5, whose setter
                // finds race already 5 and returns.
                if (MainViewModelPasserArounder.MainViewModel != null)
                {
                    if (MainViewModelPasserArounder.MainViewModel.SyncDriverPerformance)
                    {
                        QualifyingGripLevel = value;
                    }
                }
            }
        }
        
        public byte QualifyingGripLevel
        {
            get
            {
                return _qualifyingGripLevel;
            }
            set
            {
                if (value.Equals(_qualifyingGripLevel)) { return; }
                _qualifyingGripLevel = value;
                OnPropertyChanged("QualifyingGripLevel");

                // Same mirroring in the other direction; with sync off the two levels change
                // independently.
                if (MainViewModelPasserArounder.MainViewModel != null)
                {
                    if (MainViewModelPasserArounder.MainViewModel.SyncDriverPerformance)
                    {
                        RaceGripLevel = value;
                    }
                }
            }
        }

        /// <summary>
        /// A driver is active exactly when its number is nonzero; this is the only place in the
        /// class that sets Enabled.
        /// </summary>
        private void UpdateEnabledFlag()
        {
            Enabled = Number > 0;
        }

        public bool Enabled
        {
            get
            {
                return _enabled;
            }
            set
            {
                if (value.Equals(_enabled)) { return; }
                _enabled = value;
                OnPropertyChanged("Enabled");
                OnPropertyChanged("Visibility");
                // The team recomputes its state from both seats, so clearing the last nonzero
                // number on a team turns its no-active-drivers warning on.
                if (Team != null)
                {
                    Team.UpdateEnabledFlag();
                }
            }
        }

        /// <summary>
        /// Hidden rather than Collapsed keeps the row's layout space while the driver is inactive.
        /// </summary>
        public System.Windows.Visibility Visibility
        {
            get
            {
                if (_enabled)
                {
                    return System.Windows.Visibility.Visible;
                }
                else
                {
                    return System.Windows.Visibility.Hidden;
                }
            }
        }

        public HelmetColors.HelmetViewModel Helmet { get; set; }

        public TeamViewModel Team { get; set; }
        
        public MenuImages.MenuImageViewModel MenuImage { get; set; }

        /// <summary>
        /// Nothing in this class sets this flag or HasNumberWithoutName; both are only stored and
        /// announced for bindings.
        /// </summary>
        public bool HasSameNumberAsOtherDriver
        {
            get
            {
                return _hasSameNumberAsOtherDriver;
            }
            set
            {
                if (value.Equals(_hasSameNumberAsOtherDriver)) { return; }
                _hasSameNumberAsOtherDriver = value;
                OnPropertyChanged("HasSameNumberAsOtherDriver");
            }
        }

        public bool HasNumberWithoutName
        {
            get
            {
                return _hasNumberWithoutName;
            }
            set
            {
                SetProperty(ref _hasNumberWithoutName, value, () => HasNumberWithoutName);
            }
        }

        public string LongDescription
        {
            get
            {
                // Three spaces fill the number's place when it is 0; with number 0, an empty name
                // and an empty team name the result is "    (no name) ((no team name))".
                string number = Number > 0 ? "#" + Number : "   ";
                string name = !string.IsNullOrEmpty(Name) ? Name : "(no name)";
                string team = !string.IsNullOrEmpty(Team.Name)
                    ? Team.Name
                    : "(no team name)";
                return number + " " + name + " (" + team + ")";
            }
        }
    }
}

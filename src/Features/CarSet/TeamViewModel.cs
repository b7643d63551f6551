/*
 * Holds one team's name, engine, horsepower, colour and pit crew editors and its two drivers, and
 * tracks whether the team has any active driver. Drivers call UpdateEnabledFlag when their own
 * state changes. The resulting Enabled value drives the team's Visibility and the
 * no-active-drivers warning, which always take opposite states.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using ArgEditor.Features.Main;
using ArgEditor.Infrastructure;

namespace ArgEditor.Features.CarSet
{
    public class TeamViewModel : BaseViewModel
    {
        private string _name;
        private string _engine;
        private int _horsepower;
        private bool _enabled;
        private bool _isSelected;

        /// <summary>
        /// The parameterless form starts enabled, with an empty driver list and PitCrew left null.
        /// </summary>
        public TeamViewModel()
        {
            Drivers = new List<DriverViewModel>();

            Car = new CarColors.CarEditingViewModel();

            Enabled = true;
        }

        /// <summary>
        /// Starts disabled; because Enabled has no equality check, assigning false still runs the
        /// warning refresh, so the warning starts visible until a driver update recomputes it.
        /// </summary>
        public TeamViewModel(
            int index, 
            string name, 
            string engine, 
            DriverViewModel driver1,
            DriverViewModel driver2)
        {
            Index = index;
            Name = name;
            Engine = engine;

            Drivers = new List<DriverViewModel>();
            Drivers.Add(driver1);
            Drivers.Add(driver2);

            Car = new CarColors.CarEditingViewModel();

            PitCrew = new PitCrew.PitCrewViewModel();

            Enabled = false;
        }
        
        public int Index { get; set; }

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
            }
        }

        public string Engine
        {
            get { return _engine; }
            set
            {
                if (value.Equals(_engine)) { return; }
                _engine = value;
                OnPropertyChanged("Engine");
            }
        }

        public int Horsepower
        {
            get 
            {
                return _horsepower;
            }
            set 
            {
                if (value.Equals(_horsepower)) { return; }

                _horsepower = value;
                OnPropertyChanged("Horsepower");
            }
        }

        /// <summary>
        /// Reads seats 0 and 1 only, so it expects exactly two drivers; numbers 0 and 12 give true,
        /// 0 and 0 give false.
        /// </summary>
        public void UpdateEnabledFlag()
        {
            if (Drivers == null)
            {
                Enabled = false;
            }
            Enabled = Drivers[0].Number > 0 || Drivers[1].Number > 0;
        }

        public bool Enabled
        {
            get
            {
                return _enabled;
            }
            set
            {
                // With no equality check here, every assignment re-raises both notifications and
                // recomputes the warning.
                _enabled = value;
                OnPropertyChanged("Enabled");
                OnPropertyChanged("Visibility");
                UpdateShowNoActiveDriversWarning();
            }
        }

        /// <summary>
        /// Hidden keeps the team's layout space while it has no active driver.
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
            
        private void UpdateShowNoActiveDriversWarning()
        {
            if (Enabled)
            {
                ShowNoActiveDriversWarning = System.Windows.Visibility.Hidden;
            }
            else
            {
                ShowNoActiveDriversWarning = System.Windows.Visibility.Visible;
            }
        }

        private Visibility _showNoActiveDriversWarning = Visibility.Hidden;
        public Visibility ShowNoActiveDriversWarning
        {
            get
            {
                return _showNoActiveDriversWarning;
            }
            set
            {
                SetProperty(ref _showNoActiveDriversWarning, value, () => ShowNoActiveDriversWarning);
            }
        }

        public CarColors.CarEditingViewModel Car { get; set; }

        public PitCrew.PitCrewViewModel PitCrew { get; set; }

        public List<DriverViewModel> Drivers { get; private set; }

        public List<DriverNumber> AvailableDriverNumbers
        {
            get
            {
                // Builds a fresh list of 41 choices on every read: 0 with empty text for an empty
                // seat, then 1 to 40. The byte loop stops when value reaches 41, far below 255.
                List<DriverNumber> numbers = new List<DriverNumber>();
                numbers.Add(new DriverNumber(0, string.Empty));
                for (byte value = 1; value <= ArgEditorConstants.DriverNumberMax; value++)
                {
                    numbers.Add(new DriverNumber(value, value.ToString()));
                }
                return numbers;
            }
        }
        
        public bool IsSelected
        {
            get {
                return _isSelected;
            }
            set
            {
                SetProperty(ref _isSelected, value, () => IsSelected);
            }
        }

        /// <summary>
        /// Raises the IsSelected notification without changing the field, so bindings re-read the
        /// current value.
        /// </summary>
        public void NotifyIsSelected()
        {
            OnPropertyChanged("IsSelected");
        }
    }
}

/*
 * Code-behind for a team's driver skill boxes, with two jobs: a key filter that also lets plus and
 * minus step the numeric text, and focus handlers that tell the shared main view model which
 * driver and metric is being edited. Every GotFocus handler first calls ResetDriver, then writes
 * the ignore-metric flag, the metric type (driver handlers only) and both driver index fields.
 * LostFocus handlers only reset. The handlers assume DataContext is a TeamViewModel with at least
 * two drivers.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ArgEditor.Features.CarSet.DriverPerformance
{
    public partial class TeamDriverPerformanceUserControl
    {
        public TeamDriverPerformanceUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Keys allowed through to the skill text boxes: top-row and keypad digits, plus and minus
        /// from both places, Delete and Tab. Every other key is swallowed by UIElement_OnKeyDown.
        /// </summary>
        private Key[] _validKeys = {
                                       Key.D0, Key.D1, Key.D2, Key.D3, Key.D4, Key.D5, Key.D6, Key.D7, Key.D8, Key.D9, Key.OemPlus, Key.OemMinus,
                                       Key.Delete, Key.Tab,
                                       Key.NumPad0, Key.NumPad1, Key.NumPad2, Key.NumPad3, Key.NumPad4, Key.NumPad5, Key.NumPad6, Key.NumPad7, Key.NumPad8, Key.NumPad9,
                                       Key.Add, Key.Subtract
                                   };

        private void UIElement_OnKeyDown(object sender, KeyEventArgs e)
        {
            // Rejected keys are marked handled so the text box never sees them.
            if (!IsValidKey(e.Key))
            {
                e.Handled = true;
                return;
            }

            var textBox = (TextBox)sender;

            // Special case, as we want to allow +/- manipulation.
            int val;
            // When the text isn't an integer, for example when it is empty, the key is left
            // unhandled and reaches the text box as typed.
            if (!int.TryParse(textBox.Text, out val))
            {
                return;
            }

            // Plus adds 1, or 10 with either Shift held, so 45 becomes 46 or 55. Marking the key
            // handled stops the '+' character from being typed.
            if (e.Key == Key.OemPlus || e.Key == Key.Add)
            {
                if (Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift))
                {
                    val += 10;
                }
                else
                {
                    ++val;
                }
                e.Handled = true;
            }

            if (e.Key == Key.OemMinus || e.Key == Key.Subtract)
            {
                // Minus only steps when the value is above 0, then clamps to 1, so 5 with Shift
                // gives -5 and becomes 1. At 0 or below the key stays unhandled and reaches the
                // text box.
                if (val > 0)
                {
                    if (Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift))
                    {
                        val -= 10;
                    }
                    else
                    {
                        --val;
                    }
                    if (val < 1)
                    {
                        val = 1;
                    }

                    e.Handled = true;
                }
            }

            // Runs for every accepted key on parseable text, so a digit key also rewrites the text
            // with the parsed value, e.g. "05" becomes "5", before the unhandled key itself is
            // applied.
            textBox.Text = val.ToString();
        }

        private bool IsValidKey(Key key)
        {
            return _validKeys.Contains(key);
        }

        private void Driver1SkillQ_GotFocus(object sender, RoutedEventArgs e)
        {
            var vm = DataContext as TeamViewModel;
            ResetDriver();
            Main.MainViewModelPasserArounder.MainViewModel.IsEditingIgnoreMetric = false;
            Main.MainViewModelPasserArounder.MainViewModel.IsEditingDriverType = Features.Main.PerformanceMetric.Qualifying;
            Main.MainViewModelPasserArounder.MainViewModel.IsEditingDriverIndex1 = vm.Drivers[0].Number;
            Main.MainViewModelPasserArounder.MainViewModel.IsEditingDriverIndex2 = vm.Drivers[0].Number;
        }

        private void Driver1SkillR_GotFocus(object sender, RoutedEventArgs e)
        {
            var vm = DataContext as TeamViewModel;
            ResetDriver();
            Main.MainViewModelPasserArounder.MainViewModel.IsEditingIgnoreMetric = false;
            Main.MainViewModelPasserArounder.MainViewModel.IsEditingDriverType = Features.Main.PerformanceMetric.Race;
            Main.MainViewModelPasserArounder.MainViewModel.IsEditingDriverIndex1 = vm.Drivers[0].Number;
            Main.MainViewModelPasserArounder.MainViewModel.IsEditingDriverIndex2 = vm.Drivers[0].Number;
        }

        private void Driver2SkillQ_GotFocus(object sender, RoutedEventArgs e)
        {
            var vm = DataContext as TeamViewModel;
            ResetDriver();
            Main.MainViewModelPasserArounder.MainViewModel.IsEditingIgnoreMetric = false;
            Main.MainViewModelPasserArounder.MainViewModel.IsEditingDriverType = Features.Main.PerformanceMetric.Qualifying;
            Main.MainViewModelPasserArounder.MainViewModel.IsEditingDriverIndex1 = vm.Drivers[1].Number;
            Main.MainViewModelPasserArounder.MainViewModel.IsEditingDriverIndex2 = vm.Drivers[1].Number;
        }

        private void Driver2SkillR_GotFocus(object sender, RoutedEventArgs e)
        {
            var vm = DataContext as TeamViewModel;
            ResetDriver();
            Main.MainViewModelPasserArounder.MainViewModel.IsEditingIgnoreMetric = false;
            Main.MainViewModelPasserArounder.MainViewModel.IsEditingDriverType = Features.Main.PerformanceMetric.Race;
            Main.MainViewModelPasserArounder.MainViewModel.IsEditingDriverIndex1 = vm.Drivers[1].Number;
            Main.MainViewModelPasserArounder.MainViewModel.IsEditingDriverIndex2 = vm.Drivers[1].Number;
        }

        private void DriverSkill_LostFocus(object sender, RoutedEventArgs e)
        {
            ResetDriver();
        }

        /// <summary>
        /// Writes 99 to both index fields. Each GotFocus handler calls this before setting its own
        /// indexes, and each LostFocus handler calls only this.
        /// </summary>
        private void ResetDriver()
        {
            Main.MainViewModelPasserArounder.MainViewModel.IsEditingDriverIndex1 = 99;
            Main.MainViewModelPasserArounder.MainViewModel.IsEditingDriverIndex2 = 99;
        }

        private void Team_GotFocus(object sender, RoutedEventArgs e)
        {
            var vm = DataContext as TeamViewModel;
            // The team box sets the ignore-metric flag instead of a metric type and puts the two
            // drivers' numbers in the two index fields, where a single driver box puts the same
            // number in both.
            Main.MainViewModelPasserArounder.MainViewModel.IsEditingIgnoreMetric = true;
            ResetDriver();
            Main.MainViewModelPasserArounder.MainViewModel.IsEditingDriverIndex1 = vm.Drivers[0].Number;
            Main.MainViewModelPasserArounder.MainViewModel.IsEditingDriverIndex2 = vm.Drivers[1].Number;
        }

        private void Team_LostFocus(object sender, RoutedEventArgs e)
        {
            ResetDriver();
        }
    }
}

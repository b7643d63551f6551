/*
 * Code-behind for the team car list. Clicks on list entries become a bubbling team-selection event
 * that carries the entry's index. Each entry's context menu is also served here. Copy and paste
 * move colour indices between a car and the shared App.ClipboardCar through Mapper, and paste
 * first records an undo entry on the pasted team's slot of App.CarColorUndoStacks so the undo
 * command can restore it. Load and save hand the entry's TeamViewModel to file commands built with
 * a file dialog. Every menu handler finds its team through the context menu's PlacementTarget.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ArgEditor.Commands;
using ArgEditor.Features.Application;
using ArgEditor.Features.CarSet.CarColors;
using ArgEditor.Features.Persistence;
using ArgEditor.Features.UndoRedo;
using ArgEditor.Mappers;

namespace ArgEditor.Features.CarSet
{
    public partial class CarSelectionListUserControl : UserControl
    {
        /// <summary>
        /// Because the event bubbles, an ancestor can handle team selection by listening for
        /// SelectedTeamUpdated and reading the index from SelectedTeamEventArgs.
        /// </summary>
        public static readonly RoutedEvent SelectedTeamUpdatedEvent = EventManager.RegisterRoutedEvent(
            "SelectedTeamUpdated", RoutingStrategy.Bubble, typeof(RoutedEventHandler),
            typeof(CarSelectionListUserControl));

        public CarSelectionListUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The index is the clicked item's position among the WrapPanel's ContentPresenter
        /// children, so it follows display order. If the item's presenter is not among them,
        /// IndexOf gives -1 and that value is raised as it is.
        /// </summary>
        private void UIElement_OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var item = sender as CarSelectionItemUserControl;
            if (item is null)
                return;
            var parent = WpfUtils.FindParent<ContentPresenter>(item);
            var panel = WpfUtils.FindParent<WrapPanel>(item);
            var listItems = panel.Children.OfType<ContentPresenter>().ToList();
            var idx = listItems.IndexOf(parent);
            RaiseEvent(new SelectedTeamEventArgs(SelectedTeamUpdatedEvent, idx));
        }

        public event RoutedEventHandler SelectedTeamUpdated
        {
            add => AddHandler(SelectedTeamUpdatedEvent, value);
            remove => RemoveHandler(SelectedTeamUpdatedEvent, value);
        }

        /// <summary>
        /// Creates the clipboard car on first use, then maps the clicked car onto it; paste later
        /// maps it back in the other direction.
        /// </summary>
        private void CarSelectionCopy_Click(object sender, RoutedEventArgs e)
        {
            var car = GetCarEditingViewModelForContextMenuItem(sender as MenuItem);
            if (car is null)
                return;
            if (App.ClipboardCar is null)
                App.ClipboardCar = new CarEditingViewModel();

            Mapper.MapCarEditingViewModel(car, App.ClipboardCar);
        }

        /// <summary>
        /// Pasting before any copy only creates an empty clipboard car and leaves the clicked car
        /// unchanged; a later paste would then apply that fresh object's values.
        /// </summary>
        private void CarSelectionPaste_Click(object sender, RoutedEventArgs e)
        {
            var car = GetCarEditingViewModelForContextMenuItem(sender as MenuItem);
            if (car is null)
                return;
            if (App.ClipboardCar is null)
            {
                App.ClipboardCar = new CarEditingViewModel();
                return;
            }

            // The undo entry must be built before mapping, while the target still holds its old
            // indices. If it were built afterwards, every OldValue would equal its NewValue and
            // undo would change nothing.
            var colorChangeList = CreateColorChangeListForCarPasteOperation(car, App.ClipboardCar);
            // The team index is the target car's position among the teams' Car references, the
            // same index the undo command derives from SelectedTeam. The entry therefore lands on
            // the pasted team's stack even when that team is not the selected one.
            var currentTeam = (DataContext as Main.MainViewModel).Teams.Select(t => t.Car).ToList().IndexOf(car);
            App.CarColorUndoStacks[currentTeam].Push(colorChangeList);
            App.CarColorRedoStacks[currentTeam].Clear();
            Mapper.MapCarEditingViewModel(App.ClipboardCar, car);
        }

        /// <summary>
        /// Builds one ColorChange per car colour property, thirteen in all, with NewValue taken
        /// from the source and OldValue from the target. For example, if the target's
        /// NoseTopColorIndex is 5 and the clipboard's is 12, the entry records 5 and 12, and undo
        /// writes 5 back. PaintedElement is left unset, so it keeps ColorChange's default; the undo
        /// command sends the list to the car only when that value is 0.
        /// </summary>
        private ColorChangeList CreateColorChangeListForCarPasteOperation(CarEditingViewModel car,
            CarEditingViewModel sourceCar)
        {
            return new ColorChangeList
            {
                new ColorChange
                {
                    // nameof ties each reflection lookup to a real CarEditingViewModel property,
                    // so removing or renaming one without updating this list stops the build
                    // instead of yielding a null PropertyInfo.
                    Property =
                        new ColorPropertyWrapper(typeof(CarEditingViewModel).GetProperty(
                            nameof(CarEditingViewModel.CockpitFrontColorIndex))),
                    NewValue = sourceCar.CockpitFrontColorIndex, OldValue = car.CockpitFrontColorIndex
                },
                new ColorChange
                {
                    Property =
                        new ColorPropertyWrapper(typeof(CarEditingViewModel).GetProperty(
                            nameof(CarEditingViewModel.CockpitSideColorIndex))),
                    NewValue = sourceCar.CockpitSideColorIndex, OldValue = car.CockpitSideColorIndex
                },
                new ColorChange
                {
                    Property =
                        new ColorPropertyWrapper(typeof(CarEditingViewModel).GetProperty(
                            nameof(CarEditingViewModel.EngineCoverColorIndex))),
                    NewValue = sourceCar.EngineCoverColorIndex, OldValue = car.EngineCoverColorIndex
                },
                new ColorChange
                {
                    Property =
                        new ColorPropertyWrapper(typeof(CarEditingViewModel).GetProperty(
                            nameof(CarEditingViewModel.EngineCoverRearColorIndex))),
                    NewValue = sourceCar.EngineCoverRearColorIndex, OldValue = car.EngineCoverRearColorIndex
                },
                new ColorChange
                {
                    Property =
                        new ColorPropertyWrapper(typeof(CarEditingViewModel).GetProperty(
                            nameof(CarEditingViewModel.EngineCoverSideColorIndex))),
                    NewValue = sourceCar.EngineCoverSideColorIndex, OldValue = car.EngineCoverSideColorIndex
                },
                new ColorChange
                {
                    Property =
                        new ColorPropertyWrapper(typeof(CarEditingViewModel).GetProperty(
                            nameof(CarEditingViewModel.FrontAndRearWingColorIndex))),
                    NewValue = sourceCar.FrontAndRearWingColorIndex, OldValue = car.FrontAndRearWingColorIndex
                },
                new ColorChange
                {
                    Property =
                        new ColorPropertyWrapper(typeof(CarEditingViewModel).GetProperty(
                            nameof(CarEditingViewModel.FrontWingEndplateColorIndex))),
                    NewValue = sourceCar.FrontWingEndplateColorIndex, OldValue = car.FrontWingEndplateColorIndex
                },
                new ColorChange
                {
                    Property =
                        new ColorPropertyWrapper(typeof(CarEditingViewModel).GetProperty(
                            nameof(CarEditingViewModel.NoseAngleColorIndex))),
                    NewValue = sourceCar.NoseAngleColorIndex, OldValue = car.NoseAngleColorIndex
                },
                new ColorChange
                {
                    Property =
                        new ColorPropertyWrapper(typeof(CarEditingViewModel).GetProperty(
                            nameof(CarEditingViewModel.NoseSideColorIndex))),
                    NewValue = sourceCar.NoseSideColorIndex, OldValue = car.NoseSideColorIndex
                },
                new ColorChange
                {
                    Property =
                        new ColorPropertyWrapper(typeof(CarEditingViewModel).GetProperty(
                            nameof(CarEditingViewModel.NoseTopColorIndex))),
                    NewValue = sourceCar.NoseTopColorIndex, OldValue = car.NoseTopColorIndex
                },
                new ColorChange
                {
                    Property =
                        new ColorPropertyWrapper(typeof(CarEditingViewModel).GetProperty(
                            nameof(CarEditingViewModel.RearWingSideColorIndex))),
                    NewValue = sourceCar.RearWingSideColorIndex, OldValue = car.RearWingSideColorIndex
                },
                new ColorChange
                {
                    Property =
                        new ColorPropertyWrapper(typeof(CarEditingViewModel).GetProperty(
                            nameof(CarEditingViewModel.SidepodTopColorIndex))),
                    NewValue = sourceCar.SidepodTopColorIndex, OldValue = car.SidepodTopColorIndex
                },
                new ColorChange
                {
                    Property =
                        new ColorPropertyWrapper(typeof(CarEditingViewModel).GetProperty(
                            nameof(CarEditingViewModel.SidepodColorIndex))),
                    NewValue = sourceCar.SidepodColorIndex, OldValue = car.SidepodColorIndex
                }
            };
        }

        /// <summary>
        /// Returns the Car of the TeamViewModel behind the entry the context menu opened on. It
        /// returns null when the menu item's CommandParameter is not a ContextMenu.
        /// </summary>
        private CarEditingViewModel GetCarEditingViewModelForContextMenuItem(MenuItem menuItem)
        {
            if (menuItem.CommandParameter is ContextMenu contextMenu)
            {
                var selectedCar = (contextMenu.PlacementTarget as CarSelectionItemUserControl).DataContext as
                    TeamViewModel;
                return selectedCar.Car;
            }

            return null;
        }

        /// <summary>
        /// Same lookup as the car version but returns the whole team, which the load and save
        /// handlers pass to their commands.
        /// </summary>
        private TeamViewModel GetTeamViewModelForContextMenuItem(MenuItem menuItem)
        {
            if (menuItem.CommandParameter is ContextMenu contextMenu)
            {
                return (contextMenu.PlacementTarget as CarSelectionItemUserControl).DataContext as TeamViewModel;
            }

            return null;
        }

        /// <summary>
        /// Builds a fresh LoadCarFileCommand with a new FileDialog on every click and calls Execute
        /// directly with the team, without consulting CanExecute.
        /// </summary>
        private void CarSelectionLoadCarFile_Click(object sender, RoutedEventArgs e)
        {
            var team = GetTeamViewModelForContextMenuItem(sender as MenuItem);
            if (team is null)
                return;
            var command = new LoadCarFileCommand(new FileDialog());
            command.Execute(team);
        }

        /// <summary>
        /// Mirrors the load handler, saving the entry's team through SaveCarFileCommand.
        /// </summary>
        private void CarSelectionSaveCarFile_Click(object sender, RoutedEventArgs e)
        {
            var team = GetTeamViewModelForContextMenuItem(sender as MenuItem);
            if (team is null)
                return;
            var command = new SaveCarFileCommand(new FileDialog());
            command.Execute(team);
        }
    }

    /// <summary>
    /// Payload of SelectedTeamUpdated: the team index computed from the entry's position in the
    /// list panel.
    /// </summary>
    public class SelectedTeamEventArgs : RoutedEventArgs
    {
        public SelectedTeamEventArgs(RoutedEvent routedEvent, int teamIndex)
            : base(routedEvent)
        {
            TeamIndex = teamIndex;
        }

        public int TeamIndex { get; }
    }
}

/*
 * Drives the team list. A left click on an entry becomes a bubbling SelectedTeamUpdated event
 * carrying the team index, and the entry's context menu offers copy, paste and load. Copy writes
 * the entry's car colours into the shared App.ClipboardCar. Paste records an undo entry for that
 * team and then maps the clipboard onto the car. Load fills the car from a legacy car file. Each
 * menu handler first finds the clicked entry's car through the menu's placement target.
 */
namespace ArgEditor.UserControls
{
    using System;
    using System.Linq;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    using ArgData;

    using ArgEditor.Features.Application;
    using ArgEditor.Features.CarSet;
    using ArgEditor.Features.CarSet.CarColors;
    using ArgEditor.Features.Main;
    using ArgEditor.Features.Persistence;
    using ArgEditor.Features.UndoRedo;
    using ArgEditor.Interactors;
    using ArgEditor.Mappers;

    /// <summary>
    /// Interaction logic for CarSelectionListUserControl.xaml.
    /// </summary>
    public partial class CarSelectionListUserControl : UserControl
    {
        // Register a custom routed event
        public static readonly RoutedEvent SelectedTeamUpdatedEvent =
            EventManager.RegisterRoutedEvent("SelectedTeamUpdated", RoutingStrategy.Bubble,
                typeof(RoutedEventHandler), typeof(CarSelectionListUserControl));

        public CarSelectionListUserControl()
            => this.InitializeComponent();

        // Provide CLR accessors for the event
        public event RoutedEventHandler SelectedTeamUpdated
        {
            add => this.AddHandler(SelectedTeamUpdatedEvent, value);
            remove => this.RemoveHandler(SelectedTeamUpdatedEvent, value);
        }

        /// <summary>
        /// Handles clicks raised from a CarSelectionItemUserControl; clicks from any other sender
        /// are ignored.
        /// </summary>
        private void UIElement_OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (!(sender is CarSelectionItemUserControl userControl))
            {
                return;
            }

            // The team index is the position of the entry's ContentPresenter among the WrapPanel's
            // presenters, so it matches only while the panel lays entries out in the same order as
            // the Teams list; for example the third entry gives index 2.
            var contentPresenter = WpfUtils.FindParent<ContentPresenter>(userControl);
            var parent = WpfUtils.FindParent<WrapPanel>(userControl);

            var parentList = parent.Children.OfType<ContentPresenter>().ToList();
            var indexInParent = parentList.IndexOf(contentPresenter);

            this.RaiseEvent(new SelectedTeamEventArgs(SelectedTeamUpdatedEvent, indexInParent));
        }

        private void CarSelectionCopy_Click(object sender, RoutedEventArgs e)
        {
            var carEditor = this.GetCarEditingViewModelForContextMenuItem(sender as MenuItem);
            if (carEditor == null)
            {
                return;
            }

            // The clipboard is created on the first copy and then reused, so later copies
            // overwrite its values in place.
            if (App.ClipboardCar == null)
            {
                App.ClipboardCar = new CarEditingViewModel();
            }

            Mapper.MapCarEditingViewModel(carEditor, App.ClipboardCar);
        }

        private void CarSelectionPaste_Click(object sender, RoutedEventArgs e)
        {
            var carEditor = this.GetCarEditingViewModelForContextMenuItem(sender as MenuItem);
            if (carEditor == null)
            {
                return;
            }

            // Pasting before anything was copied only creates an empty clipboard and leaves the
            // car unchanged.
            if (App.ClipboardCar == null)
            {
                App.ClipboardCar = new CarEditingViewModel();
                return;
            }

            // The undo entry must be built before mapping, since it reads the car's current values
            // as OldValue; after the mapping those values would already equal NewValue.
            var colorChangeList = this.CreateColorChangeListForCarPasteOperation(carEditor, App.ClipboardCar);

            // The undo stack is chosen by the car's position among the Teams' cars, so
            // App.CarColorUndoStacks is indexed in the same order as the team list.
            var index = (this.DataContext as MainViewModel).Teams
                .Select(t => t.Car).ToList().IndexOf(carEditor);
            App.CarColorUndoStacks[index].Push(colorChangeList);

            Mapper.MapCarEditingViewModel(App.ClipboardCar, carEditor);
        }

        /// <summary>
        /// Builds one ColorChange per car colour property, pairing the target car's current index
        /// as OldValue with the source car's as NewValue, so a whole paste can be undone as a
        /// single step. A colour property left out of this list gets no OldValue recorded for undo.
        /// </summary>
        private ColorChangeList CreateColorChangeListForCarPasteOperation(CarEditingViewModel car, CarEditingViewModel sourceCar)
        {
            return new ColorChangeList
                       {
                            new ColorChange { Property = new ColorPropertyWrapper(typeof(CarEditingViewModel).GetProperty(nameof(CarEditingViewModel.CockpitFrontColorIndex))), NewValue = sourceCar.CockpitFrontColorIndex, OldValue = car.CockpitFrontColorIndex },
                            new ColorChange { Property = new ColorPropertyWrapper(typeof(CarEditingViewModel).GetProperty(nameof(CarEditingViewModel.CockpitSideColorIndex))), NewValue = sourceCar.CockpitSideColorIndex, OldValue = car.CockpitSideColorIndex },
                            new ColorChange { Property = new ColorPropertyWrapper(typeof(CarEditingViewModel).GetProperty(nameof(CarEditingViewModel.EngineCoverColorIndex))), NewValue = sourceCar.EngineCoverColorIndex, OldValue = car.EngineCoverColorIndex },
                            new ColorChange { Property = new ColorPropertyWrapper(typeof(CarEditingViewModel).GetProperty(nameof(CarEditingViewModel.EngineCoverRearColorIndex))), NewValue = sourceCar.EngineCoverRearColorIndex, OldValue = car.EngineCoverRearColorIndex },
                            new ColorChange { Property = new ColorPropertyWrapper(typeof(CarEditingViewModel).GetProperty(nameof(CarEditingViewModel.EngineCoverSideColorIndex))), NewValue = sourceCar.EngineCoverSideColorIndex, OldValue = car.EngineCoverSideColorIndex },
                            new ColorChange { Property = new ColorPropertyWrapper(typeof(CarEditingViewModel).GetProperty(nameof(CarEditingViewModel.FrontAndRearWingColorIndex))), NewValue = sourceCar.FrontAndRearWingColorIndex, OldValue = car.FrontAndRearWingColorIndex },
                            new ColorChange { Property = new ColorPropertyWrapper(typeof(CarEditingViewModel).GetProperty(nameof(CarEditingViewModel.FrontWingEndplateColorIndex))), NewValue = sourceCar.FrontWingEndplateColorIndex, OldValue = car.FrontWingEndplateColorIndex },
                            new ColorChange { Property = new ColorPropertyWrapper(typeof(CarEditingViewModel).GetProperty(nameof(CarEditingViewModel.NoseAngleColorIndex))), NewValue = sourceCar.NoseAngleColorIndex, OldValue = car.NoseAngleColorIndex },
                            new ColorChange { Property = new ColorPropertyWrapper(typeof(CarEditingViewModel).GetProperty(nameof(CarEditingViewModel.NoseSideColorIndex))), NewValue = sourceCar.NoseSideColorIndex, OldValue = car.NoseSideColorIndex },
                            new ColorChange { Property = new ColorPropertyWrapper(typeof(CarEditingViewModel).GetProperty(nameof(CarEditingViewModel.NoseTopColorIndex))), NewValue = sourceCar.NoseTopColorIndex, OldValue = car.NoseTopColorIndex },
                            new ColorChange { Property = new ColorPropertyWrapper(typeof(CarEditingViewModel).GetProperty(nameof(CarEditingViewModel.RearWingSideColorIndex))), NewValue = sourceCar.RearWingSideColorIndex, OldValue = car.RearWingSideColorIndex },
                            new ColorChange { Property = new ColorPropertyWrapper(typeof(CarEditingViewModel).GetProperty(nameof(CarEditingViewModel.SidepodTopColorIndex))), NewValue = sourceCar.SidepodTopColorIndex, OldValue = car.SidepodTopColorIndex },
                            new ColorChange { Property = new ColorPropertyWrapper(typeof(CarEditingViewModel).GetProperty(nameof(CarEditingViewModel.SidepodColorIndex))), NewValue = sourceCar.SidepodColorIndex, OldValue = car.SidepodColorIndex }
                        };
        }

        private CarEditingViewModel GetCarEditingViewModelForContextMenuItem(MenuItem menuItem)
        {
            // The menu item's CommandParameter is expected to carry its ContextMenu; anything else
            // yields null, and the copy and paste handlers then stop.
            if (!(menuItem.CommandParameter is ContextMenu contextMenu))
            {
                return null;
            }

            // PlacementTarget is the list entry the menu was opened on, and that entry's
            // DataContext is its TeamViewModel.
            var userControl = contextMenu.PlacementTarget as CarSelectionItemUserControl;
            var teamViewModel = userControl.DataContext as TeamViewModel;

            return teamViewModel.Car;
        }

        private void CarSelectionLoadCarFile_Click(object sender, RoutedEventArgs e)
        {
            var carEditor = this.GetCarEditingViewModelForContextMenuItem(sender as MenuItem);

            var fileDialog = new FileDialog();
            var fileName = fileDialog.SelectLegacyCarFileToOpen();

            // An empty file name stops the load before any file is read.
            if (fileName == string.Empty)
            {
                return;
            }

            var car = LegacyCarFileLoader.Load(fileName);

            // Unlike paste, no undo entry is pushed before the loaded car is mapped onto the
            // team's car.
            Mapper.MapDataCarToViewModelCar(car, carEditor);
        }
    }

}

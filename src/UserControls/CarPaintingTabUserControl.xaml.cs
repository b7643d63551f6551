/*
 * Connects the painting tab's child controls to the MainViewModel held in DataContext. A team
 * picked in the selection list is passed on by its index. A polygon clicked on the car or pit crew
 * drawing is handed to PaletteActionService together with the active palette tool, the selected
 * team's matching model and a PaintedElement tag saying which one was painted.
 */
namespace ArgEditor.UserControls
{
    using System.Windows;
    using System.Windows.Controls;

    using ArgEditor.Features.CarSet;
    using ArgEditor.Features.Main;
    using ArgEditor.Features.Palette;
    using ArgEditor.Features.UndoRedo;

    /// <summary>
    /// Interaction logic for CarPaintingTabUserControl.xaml.
    /// </summary>
    public partial class CarPaintingTabUserControl : UserControl
    {
        public CarPaintingTabUserControl()
            => this.InitializeComponent();

        /// <summary>
        /// Null when the DataContext is not a MainViewModel; the handlers below assume it is set.
        /// </summary>
        private MainViewModel DataContextViewModel => this.DataContext as MainViewModel;

        private void CarSelectionUserControl_OnSelectedTeamUpdated(object sender, RoutedEventArgs e)
        {
            var teamIndex = (e as SelectedTeamEventArgs).TeamIndex;

            this.DataContextViewModel.SelectTeamByIndex(teamIndex);
        }

        private void PaintCarUserControl_OnClickedPolygon(object sender, RoutedEventArgs e)
        {
            // Routed events that bubble here without a clicked colour property are ignored.
            if (!(e is ClickedPolygonEventArgs clickedPolygonArgs))
            {
                return;
            }

            var car = this.DataContextViewModel.SelectedTeam.Car;
            var tool = this.DataContextViewModel.Palette.ActivePaletteTool;

            PaletteActionService.PerformPaletteAction(this.DataContextViewModel, tool, clickedPolygonArgs.Property, car, PaintedElement.Car);
        }

        private void PaintPitCrewUserControl_OnClickedPolygon(object sender, RoutedEventArgs e)
        {
            if (!(e is ClickedPolygonEventArgs clickedPolygonArgs))
            {
                return;
            }

            var pitCrew = this.DataContextViewModel.SelectedTeam.PitCrew;
            var tool = this.DataContextViewModel.Palette.ActivePaletteTool;

            PaletteActionService.PerformPaletteAction(this.DataContextViewModel, tool, clickedPolygonArgs.Property, pitCrew, PaintedElement.PitCrew);
        }
    }
}

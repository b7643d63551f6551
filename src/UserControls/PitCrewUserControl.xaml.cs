/*
 * Shows a pit-crew outfit as polygons bound to PitCrewViewModel colour properties. A left click
 * raises a bubbling routed event that carries the property named by the polygon's Fill binding
 * path. Unlike the helmet view it has no editable flag, so every click on a polygon raises the
 * event.
 */
using System.Runtime.ExceptionServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;
using ArgEditor.Features.CarSet;
using ArgEditor.Features.CarSet.PitCrew;
using ArgEditor.Features.UndoRedo;

namespace ArgEditor.UserControls
{
    public class ClickedPitCrewPolygonEventArgs : RoutedEventArgs
    {
        public ClickedPitCrewPolygonEventArgs(RoutedEvent routedEvent, ColorPropertyWrapper property) : base(routedEvent)
        {
            Property = property;
        }

        public ColorPropertyWrapper Property { get; set; }

    }

    /// <summary>
    /// Interaction logic for PitCrewUserControl.xaml
    /// </summary>
    public partial class PitCrewUserControl : UserControl
    {
        public PitCrewUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Handlers receive ClickedPolygonEventArgs, the type the helmet view also uses, so they
        /// cast to that type and not to ClickedPitCrewPolygonEventArgs.
        /// </summary>
        protected void UIElement_OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var polygon = sender as Polygon;
            if (polygon == null)
            {
                return;
            }
            // Each clickable polygon must have Fill bound through a path that names a
            // PitCrewViewModel property.
            var path = polygon.GetBindingExpression(Shape.FillProperty).ParentBinding.Path.Path;
            var wrapper =
                new ColorPropertyWrapper((DataContext as PitCrewViewModel).GetType().GetProperty(path));

            var args = new ClickedPolygonEventArgs(ClickedPolygonUpdatedEvent, wrapper);
            RaiseEvent(args);
        }

        /// <summary>
        /// Uses an event name separate from the helmet's ClickedPolygon, with
        /// CarSelectionItemUserControl given as the owner type.
        /// </summary>
        private static readonly RoutedEvent ClickedPolygonUpdatedEvent = EventManager.RegisterRoutedEvent(
            "ClickedPitCrewPolygon", RoutingStrategy.Bubble, typeof (RoutedEventHandler),
            typeof (CarSelectionItemUserControl));

        public event RoutedEventHandler ClickedPitCrewPolygon
        {
            add { AddHandler(ClickedPolygonUpdatedEvent, value); }
            remove { RemoveHandler(ClickedPolygonUpdatedEvent, value); }
        }

        private void UIElement_OnMouseEnter(object sender, MouseEventArgs e)
        {

        }

    }
}

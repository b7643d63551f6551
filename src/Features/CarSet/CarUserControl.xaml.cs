/*
 * Code-behind for the car drawing. When IsEditable is set, a left click on a part's polygon raises
 * a bubbling ClickedPolygon event. The event carries a ColorPropertyWrapper for the
 * CarEditingViewModel property that the polygon's Fill is bound to, so an ancestor can recolour
 * that part.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;
using ArgEditor.Features.CarSet.CarColors;
using ArgEditor.Features.UndoRedo;

namespace ArgEditor.Features.CarSet
{
    public partial class CarUserControl : UserControl
    {
        private static readonly RoutedEvent ClickedPolygonUpdatedEvent = EventManager.RegisterRoutedEvent(
            "ClickedPolygon", RoutingStrategy.Bubble, typeof(RoutedEventHandler),
            typeof(CarSelectionItemUserControl));

        public CarUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// When false, left clicks on polygons raise no event.
        /// </summary>
        public bool IsEditable { get; set; }

        protected void UIElement_OnMouseDown(object sender, MouseButtonEventArgs e)
        {
        }

        protected void UIElement_OnMouseEnter(object sender, MouseEventArgs e)
        {
        }

        protected void UIElement_OnMouseLeave(object sender, MouseEventArgs e)
        {
        }

        protected void UIElement_OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (!IsEditable)
                return;
            var poly = sender as Polygon;
            if (poly is null)
                return;
            // The property name is the Fill binding's path, so each clickable polygon must bind
            // Fill straight to a colour property by its plain name. For example, a polygon bound
            // to NoseTopColorIndex yields that property, looked up on the DataContext's runtime
            // type.
            var propertyName = poly.GetBindingExpression(Polygon.FillProperty).ParentBinding.Path.Path;
            var property = new ColorPropertyWrapper((DataContext as CarEditingViewModel).GetType().GetProperty(propertyName));

            RaiseEvent(new ClickedPolygonEventArgs(ClickedPolygonUpdatedEvent, property));
        }

        public event RoutedEventHandler ClickedPolygon
        {
            add => AddHandler(ClickedPolygonUpdatedEvent, value);
            remove => RemoveHandler(ClickedPolygonUpdatedEvent, value);
        }
    }

    /// <summary>
    /// Carries the clicked part's property wrapper to whoever handles ClickedPolygon.
    /// </summary>
    public class ClickedPolygonEventArgs : RoutedEventArgs
    {
        public ClickedPolygonEventArgs(RoutedEvent routedEvent, ColorPropertyWrapper property) : base(routedEvent)
        {
            Property = property;
        }

        public ColorPropertyWrapper Property { get; }
    }
}

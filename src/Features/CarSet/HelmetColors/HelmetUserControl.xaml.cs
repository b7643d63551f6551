/*
 * Shows one helmet as polygons. When the control is editable, a left click on a polygon raises a
 * bubbling event that carries a ColorPropertyWrapper for the HelmetViewModel property bound to
 * that polygon's Fill.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;
using ArgEditor.Features.UndoRedo;

namespace ArgEditor.Features.CarSet.HelmetColors
{
    /// <summary>
    /// Interaction logic for HelmetUserControl.xaml
    /// </summary>
    public partial class HelmetUserControl : UserControl
    {
        /// <summary>
        /// The event is registered as "ClickedPolygon" and exposed as ClickedHelmetPolygon. Because
        /// it bubbles, a parent such as the helmet tab can handle it.
        /// </summary>
        private static readonly RoutedEvent ClickedPolygonUpdatedEvent = EventManager.RegisterRoutedEvent("ClickedPolygon", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(HelmetUserControl));

        public HelmetUserControl()
        {
            InitializeComponent();
        }

        public bool IsEditable { get; set; }

        protected void UIElement_OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // IsEditable is false unless it is set, so a control that is never marked editable
            // ignores clicks.
            if (!IsEditable) return;
            var polygon = sender as Polygon;
            if (polygon == null) return;
            // The Fill binding path is used as a property name, so each clickable polygon needs a
            // Fill binding whose path is exactly a HelmetViewModel property.
            var path = polygon.GetBindingExpression(Shape.FillProperty).ParentBinding.Path.Path;
            var wrapper = new ColorPropertyWrapper((DataContext as HelmetViewModel).GetType().GetProperty(path));
            RaiseEvent(new ClickedPolygonEventArgs(ClickedPolygonUpdatedEvent, wrapper));
        }

        public event RoutedEventHandler ClickedHelmetPolygon
        {
            add { AddHandler(ClickedPolygonUpdatedEvent, value); }
            remove { RemoveHandler(ClickedPolygonUpdatedEvent, value); }
        }

        private void UIElement_OnMouseEnter(object sender, MouseEventArgs e)
        {
        }
    }
}

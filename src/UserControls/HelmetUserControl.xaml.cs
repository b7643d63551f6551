/*
 * Shows a helmet as polygons whose Fill is bound to colour-index properties of a HelmetViewModel.
 * When IsEditable is true, a left click on a polygon raises a bubbling ClickedPolygon routed event
 * that names the clicked property. The property is found from the polygon's Fill binding path, so
 * each path must equal a property name on the view model. Containers such as the painting tab
 * subscribe to this event to apply palette tools.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;
using ArgEditor.Features.CarSet;
using ArgEditor.Features.CarSet.HelmetColors;
using ArgEditor.Features.UndoRedo;

namespace ArgEditor.UserControls
{
    /// <summary>
    /// Interaction logic for HelmetUserControl.xaml
    /// </summary>
    public partial class HelmetUserControl : UserControl
    {
        public HelmetUserControl()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// A plain CLR property that defaults to false, so clicks are ignored unless it is set.
        /// XAML can set it as a literal but cannot bind it.
        /// </summary>
        public bool IsEditable { get; set; }

        protected void UIElement_OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (!IsEditable)
            {
                return;
            }
            var polygon = sender as Polygon;
            if (polygon == null)
            {
                return;
            }
            // The Fill binding path, for example Stripe3ColorIndex, is reused as the property
            // name. A clickable polygon must therefore have Fill bound with a simple property
            // path.
            var path = polygon.GetBindingExpression(Shape.FillProperty).ParentBinding.Path.Path;
            var wrapper = 
                new ColorPropertyWrapper((DataContext as HelmetViewModel).GetType().GetProperty(path));

            var args = new ClickedPolygonEventArgs(ClickedPolygonUpdatedEvent, wrapper);
            RaiseEvent(args);
        }

        /// <summary>
        /// Registered once for the type with Bubble routing, so any ancestor can handle clicks from
        /// helmets nested inside it.
        /// </summary>
        private static readonly RoutedEvent ClickedPolygonUpdatedEvent = EventManager.RegisterRoutedEvent(
            "ClickedPolygon", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(HelmetUserControl ));

        public event RoutedEventHandler ClickedHelmetPolygon
        {
            add => AddHandler(ClickedPolygonUpdatedEvent, value);
            remove => RemoveHandler(ClickedPolygonUpdatedEvent, value);
        }

        private void UIElement_OnMouseEnter(object sender, MouseEventArgs e)
        {
        }

    }
}

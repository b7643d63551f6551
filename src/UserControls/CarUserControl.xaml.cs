/*
 * Draws a car whose part polygons are bound to colour index properties of a CarEditingViewModel.
 * When IsEditable is set, a left click on a polygon reads the property name from the polygon's
 * Fill binding path. The matching property is wrapped in a ColorPropertyWrapper and sent up in a
 * bubbling ClickedPolygon event, so a parent control can paint that part.
 */
namespace ArgEditor.UserControls
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Shapes;

    using ArgEditor.Features.CarSet;
    using ArgEditor.Features.CarSet.CarColors;
    using ArgEditor.Features.UndoRedo;

    /// <summary>
    /// Interaction logic for CarUserControl.xaml.
    /// </summary>
    public partial class CarUserControl : UserControl
    {
        // Register a custom routed event
        private static readonly RoutedEvent ClickedPolygonUpdatedEvent =
            EventManager.RegisterRoutedEvent("ClickedPolygon", RoutingStrategy.Bubble, typeof(RoutedEventHandler),
            typeof(CarSelectionItemUserControl));

        public CarUserControl()
            => this.InitializeComponent();

        /// <summary>
        /// False by default, which makes the control display-only: clicks raise no event.
        /// </summary>
        public bool IsEditable { get; set; }

        // Provide CLR accessors for the event
        public event RoutedEventHandler ClickedPolygon
        {
            add => this.AddHandler(ClickedPolygonUpdatedEvent, value);
            remove => this.RemoveHandler(ClickedPolygonUpdatedEvent, value);
        }

        protected void UIElement_OnMouseDown(object sender, MouseButtonEventArgs e)
        {
        }

        protected void UIElement_OnMouseEnter(object sender, MouseEventArgs e)
        {
            if (!this.IsEditable)
            {
                return;
            }
        }

        protected void UIElement_OnMouseLeave(object sender, MouseEventArgs e)
        {
        }

        protected void UIElement_OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (!this.IsEditable)
            {
                return;
            }

            if (!(sender is Polygon polygon))
            {
                return;
            }

            // The binding path must be a plain property name of the view model; for a Fill bound
            // to NoseTopColorIndex, that property is the one wrapped.
            var propertyName = polygon.GetBindingExpression(Shape.FillProperty).ParentBinding.Path.Path;
            var property = new ColorPropertyWrapper((this.DataContext as CarEditingViewModel).GetType().GetProperty(propertyName));

            // Launch an event up the chain for the updated value.
            this.RaiseEvent(new ClickedPolygonEventArgs(ClickedPolygonUpdatedEvent, property));
        }
    }
}

/*
 * One driver's helmet: the visor, the visor surround and thirteen stripes as palette colour
 * indices, the background used to mark a helmet chosen in the browse window, and two warnings
 * that follow the owning driver: a helmet of an inactive driver, and a helmet whose number lies
 * beyond the drivers the game supports. A helmet made with no driver (the clipboard, a browsed
 * helmet) shows neither warning.
 */
using System.Windows;
using System.Windows.Media;
using ArgEditor.Features.Main;
using ArgEditor.Infrastructure;

namespace ArgEditor.Features.CarSet.HelmetColors
{
    /// <summary>
    /// Both warnings are worked out from Driver. They change only when one of the two Update
    /// methods runs, so code that changes a driver's number or enabled state must call the matching
    /// method for the warning to follow.
    /// </summary>
    public class HelmetViewModel : BaseViewModel
    {
        /// <summary>
        /// Transparent by default, so a helmet shows no marking until the browse window sets a
        /// brush.
        /// </summary>
        private Brush _backgroundColor = Brushes.Transparent;
        /// <summary>
        /// Both warnings start hidden; the constructor then sets them from the driver right away.
        /// </summary>
        private Visibility _showSpecialHelmetWarning = Visibility.Collapsed;
        private Visibility _showInactiveDriverWarning = Visibility.Collapsed;

        /// <summary>
        /// The driver may be null, for example for a clipboard or browsed helmet, and each Update
        /// method then leaves its warning collapsed.
        /// </summary>
        public HelmetViewModel(DriverViewModel driver)
        {
            Driver = driver;
            UpdateSpecialHelmetWarningFlag();
            UpdateHelmetInactiveDriverWarningFlag();
        }

        /// <summary>
        /// Get-only: the driver is fixed for the helmet's lifetime, although that driver's own
        /// properties can still change afterwards.
        /// </summary>
        public DriverViewModel Driver { get; }

        private byte _visorColorIndex;
        public byte VisorColorIndex
        {
            get => _visorColorIndex;
            // Like every colour index here, this is a byte from 0 to 255 written through
            // SetProperty with a lambda naming the property, so renames stay in step at compile
            // time.
            set => SetProperty(ref _visorColorIndex, value, () => VisorColorIndex);
        }

        private byte _visorSurroundColorIndex;
        public byte VisorSurroundColorIndex
        {
            get => _visorSurroundColorIndex;
            set => SetProperty(ref _visorSurroundColorIndex, value, () => VisorSurroundColorIndex);
        }

        /// <summary>
        /// Stripes are numbered 1 to 13, with no stripe 0.
        /// </summary>
        private byte _stripe1ColorIndex;
        public byte Stripe1ColorIndex
        {
            get => _stripe1ColorIndex;
            set => SetProperty(ref _stripe1ColorIndex, value, () => Stripe1ColorIndex);
        }

        private byte _stripe2ColorIndex;
        public byte Stripe2ColorIndex
        {
            get => _stripe2ColorIndex;
            set => SetProperty(ref _stripe2ColorIndex, value, () => Stripe2ColorIndex);
        }

        private byte _stripe3ColorIndex;
        public byte Stripe3ColorIndex
        {
            get => _stripe3ColorIndex;
            set => SetProperty(ref _stripe3ColorIndex, value, () => Stripe3ColorIndex);
        }

        private byte _stripe4ColorIndex;
        public byte Stripe4ColorIndex
        {
            get => _stripe4ColorIndex;
            set => SetProperty(ref _stripe4ColorIndex, value, () => Stripe4ColorIndex);
        }

        private byte _stripe5ColorIndex;
        public byte Stripe5ColorIndex
        {
            get => _stripe5ColorIndex;
            set => SetProperty(ref _stripe5ColorIndex, value, () => Stripe5ColorIndex);
        }

        private byte _stripe6ColorIndex;
        public byte Stripe6ColorIndex
        {
            get => _stripe6ColorIndex;
            set => SetProperty(ref _stripe6ColorIndex, value, () => Stripe6ColorIndex);
        }

        private byte _stripe7ColorIndex;
        public byte Stripe7ColorIndex
        {
            get => _stripe7ColorIndex;
            set => SetProperty(ref _stripe7ColorIndex, value, () => Stripe7ColorIndex);
        }

        private byte _stripe8ColorIndex;
        public byte Stripe8ColorIndex
        {
            get => _stripe8ColorIndex;
            set => SetProperty(ref _stripe8ColorIndex, value, () => Stripe8ColorIndex);
        }

        private byte _stripe9ColorIndex;
        public byte Stripe9ColorIndex
        {
            get => _stripe9ColorIndex;
            set => SetProperty(ref _stripe9ColorIndex, value, () => Stripe9ColorIndex);
        }

        private byte _stripe10ColorIndex;
        public byte Stripe10ColorIndex
        {
            get => _stripe10ColorIndex;
            set => SetProperty(ref _stripe10ColorIndex, value, () => Stripe10ColorIndex);
        }

        private byte _stripe11ColorIndex;
        public byte Stripe11ColorIndex
        {
            get => _stripe11ColorIndex;
            set => SetProperty(ref _stripe11ColorIndex, value, () => Stripe11ColorIndex);
        }

        private byte _stripe12ColorIndex;
        public byte Stripe12ColorIndex
        {
            get => _stripe12ColorIndex;
            set => SetProperty(ref _stripe12ColorIndex, value, () => Stripe12ColorIndex);
        }

        private byte _stripe13ColorIndex;
        public byte Stripe13ColorIndex
        {
            get => _stripe13ColorIndex;
            set => SetProperty(ref _stripe13ColorIndex, value, () => Stripe13ColorIndex);
        }

        public Brush BackgroundColor
        {
            get => _backgroundColor;
            set => SetProperty(ref _backgroundColor, value, () => BackgroundColor);
        }

        public Visibility ShowSpecialHelmetWarning
        {
            get => _showSpecialHelmetWarning;
            set => SetProperty(ref _showSpecialHelmetWarning, value, () => ShowSpecialHelmetWarning);
        }

        public Visibility ShowInactiveDriverWarning
        {
            get => _showInactiveDriverWarning;
            set => SetProperty(ref _showInactiveDriverWarning, value, () => ShowInactiveDriverWarning);
        }

        public void UpdateSpecialHelmetWarningFlag()
        {
            // The test is strictly greater than: a driver whose number equals DriverCountSupported
            // stays collapsed, and only numbers above it show the warning.
            ShowSpecialHelmetWarning = Driver != null && Driver.Number > ArgEditorConstants.DriverCountSupported
                ? Visibility.Visible
                : Visibility.Collapsed;
        }

        public void UpdateHelmetInactiveDriverWarningFlag()
        {
            // Checks only the driver's own Enabled flag. A driver who is enabled in a disabled
            // team shows no warning here, although ExportValidator treats that driver as inactive.
            ShowInactiveDriverWarning = Driver != null && !Driver.Enabled
                ? Visibility.Visible
                : Visibility.Collapsed;
        }
    }
}

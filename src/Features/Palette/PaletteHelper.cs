/*
 * The game palette that car, pit crew and helmet colour indices point into, as WPF colours. The
 * palette runs in ramps of sixteen shades of one hue, darkest first, so one step darker or brighter
 * moves one index within the ramp and stops at its ends.
 */
using System.Windows.Media;

namespace ArgEditor.Features.Palette
{
    public static class PaletteHelper
    {
        private const int ShadesPerRamp = 16;

        private static readonly ArgData.Palette GamePalette = ArgData.Palette.CreateGamePalette();

        public static Color GetColor(byte index)
        {
            var color = GamePalette.GetColor(index);
            return Color.FromArgb(color.A, color.R, color.G, color.B);
        }

        public static byte Darker(byte index)
        {
            return index % ShadesPerRamp == 0 ? index : (byte)(index - 1);
        }

        public static byte Brighter(byte index)
        {
            return index % ShadesPerRamp == ShadesPerRamp - 1 ? index : (byte)(index + 1);
        }
    }
}

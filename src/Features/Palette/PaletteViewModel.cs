/*
 * The palette beside the drawings: its 256 colour indices, the chosen colour and the active tool.
 */
using System.Collections.Generic;
using System.Linq;
using ArgEditor.Features.CarSet;
using ArgEditor.Infrastructure;

namespace ArgEditor.Features.Palette
{
    public class PaletteViewModel : BaseViewModel
    {
        /// <summary>
        /// The paint tool and colour index 0 are active until the user chooses otherwise.
        /// </summary>
        private PaletteTool _activePaletteTool = PaletteTool.Paint;
        private byte _selectedColorIndex;

        /// <summary>
        /// All 256 byte values from 0 to 255 in ascending order, built once per instance for the
        /// palette grid to bind to.
        /// </summary>
        public List<byte> ColorIndices { get; } = Enumerable.Range(0, 256).Select(i => (byte)i).ToList();

        public PaletteTool ActivePaletteTool
        {
            get => _activePaletteTool;
            set => SetProperty(ref _activePaletteTool, value, () => ActivePaletteTool);
        }

        public byte SelectedColorIndex
        {
            get => _selectedColorIndex;
            set => SetProperty(ref _selectedColorIndex, value, () => SelectedColorIndex);
        }
    }
}

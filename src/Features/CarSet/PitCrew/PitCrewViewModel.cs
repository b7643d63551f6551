/*
 * The five palette colour indices of one team's pit crew outfit.
 */
using ArgEditor.Infrastructure;

namespace ArgEditor.Features.CarSet.PitCrew
{
    /// <summary>
    /// Held per team as its PitCrew. Car and pit crew changes share one per-team undo stack, and
    /// the redo command picks this object whenever the change list is empty or its first entry is
    /// not PaintedElement.Car.
    /// </summary>
    public class PitCrewViewModel : BaseViewModel
    {
        private byte _shirtPrimaryColorIndex;
        public byte ShirtPrimaryColorIndex
        {
            get => _shirtPrimaryColorIndex;
            // Same pattern as the car colours: a byte index from 0 to 255, written through
            // SetProperty with the property named by a lambda.
            set => SetProperty(ref _shirtPrimaryColorIndex, value, () => ShirtPrimaryColorIndex);
        }

        private byte _shirtSecondaryColorIndex;
        public byte ShirtSecondaryColorIndex
        {
            get => _shirtSecondaryColorIndex;
            set => SetProperty(ref _shirtSecondaryColorIndex, value, () => ShirtSecondaryColorIndex);
        }

        private byte _pantsPrimaryColorIndex;
        public byte PantsPrimaryColorIndex
        {
            get => _pantsPrimaryColorIndex;
            set => SetProperty(ref _pantsPrimaryColorIndex, value, () => PantsPrimaryColorIndex);
        }

        private byte _pantsSecondaryColorIndex;
        public byte PantsSecondaryColorIndex
        {
            get => _pantsSecondaryColorIndex;
            set => SetProperty(ref _pantsSecondaryColorIndex, value, () => PantsSecondaryColorIndex);
        }

        private byte _socksColorIndex;
        public byte SocksColorIndex
        {
            get => _socksColorIndex;
            set => SetProperty(ref _socksColorIndex, value, () => SocksColorIndex);
        }
    }
}

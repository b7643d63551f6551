/*
 * The thirteen palette colour indices of one team's car, one per painted part.
 */
using ArgEditor.Infrastructure;

namespace ArgEditor.Features.CarSet.CarColors
{
    /// <summary>
    /// Held per team as its Car. Its values are copied to App.ClipboardCar, handed to
    /// UndoRedoService when a car colour change is redone, and turned into file data by
    /// Mapper.MapViewModelCarToDataCar on save. The redo command edits this object only when the
    /// change list's first entry is PaintedElement.Car. Each index is a plain byte, so it can be
    /// any value from 0 to 255, and nothing here narrows that range.
    /// </summary>
    public class CarEditingViewModel : BaseViewModel
    {
        private byte _cockpitFrontColorIndex;
        /// <summary>
        /// All thirteen part properties follow this pattern: a private byte field, a getter, and a
        /// setter that goes through SetProperty. A new part needs all three pieces.
        /// </summary>
        public byte CockpitFrontColorIndex
        {
            get => _cockpitFrontColorIndex;
            // The lambda refers to the property itself rather than to a string, so renaming the
            // property updates or breaks this call at compile time instead of silently naming the
            // wrong property.
            set => SetProperty(ref _cockpitFrontColorIndex, value, () => CockpitFrontColorIndex);
        }

        private byte _cockpitSideColorIndex;
        public byte CockpitSideColorIndex
        {
            get => _cockpitSideColorIndex;
            set => SetProperty(ref _cockpitSideColorIndex, value, () => CockpitSideColorIndex);
        }

        private byte _engineCoverColorIndex;
        public byte EngineCoverColorIndex
        {
            get => _engineCoverColorIndex;
            set => SetProperty(ref _engineCoverColorIndex, value, () => EngineCoverColorIndex);
        }

        private byte _engineCoverRearColorIndex;
        public byte EngineCoverRearColorIndex
        {
            get => _engineCoverRearColorIndex;
            set => SetProperty(ref _engineCoverRearColorIndex, value, () => EngineCoverRearColorIndex);
        }

        private byte _engineCoverSideColorIndex;
        public byte EngineCoverSideColorIndex
        {
            get => _engineCoverSideColorIndex;
            set => SetProperty(ref _engineCoverSideColorIndex, value, () => EngineCoverSideColorIndex);
        }

        private byte _frontAndRearWingColorIndex;
        public byte FrontAndRearWingColorIndex
        {
            get => _frontAndRearWingColorIndex;
            set => SetProperty(ref _frontAndRearWingColorIndex, value, () => FrontAndRearWingColorIndex);
        }

        private byte _frontWingEndplateColorIndex;
        public byte FrontWingEndplateColorIndex
        {
            get => _frontWingEndplateColorIndex;
            set => SetProperty(ref _frontWingEndplateColorIndex, value, () => FrontWingEndplateColorIndex);
        }

        private byte _noseAngleColorIndex;
        public byte NoseAngleColorIndex
        {
            get => _noseAngleColorIndex;
            set => SetProperty(ref _noseAngleColorIndex, value, () => NoseAngleColorIndex);
        }

        private byte _noseSideColorIndex;
        public byte NoseSideColorIndex
        {
            get => _noseSideColorIndex;
            set => SetProperty(ref _noseSideColorIndex, value, () => NoseSideColorIndex);
        }

        private byte _noseTopColorIndex;
        public byte NoseTopColorIndex
        {
            get => _noseTopColorIndex;
            set => SetProperty(ref _noseTopColorIndex, value, () => NoseTopColorIndex);
        }

        private byte _rearWingSideColorIndex;
        public byte RearWingSideColorIndex
        {
            get => _rearWingSideColorIndex;
            set => SetProperty(ref _rearWingSideColorIndex, value, () => RearWingSideColorIndex);
        }

        private byte _sidepodTopColorIndex;
        public byte SidepodTopColorIndex
        {
            get => _sidepodTopColorIndex;
            set => SetProperty(ref _sidepodTopColorIndex, value, () => SidepodTopColorIndex);
        }

        /// <summary>
        /// The fields start at the byte default of 0, so a freshly created instance has every one
        /// of its thirteen parts set to index 0 until values are mapped in.
        /// </summary>
        private byte _sidepodColorIndex;
        public byte SidepodColorIndex
        {
            get => _sidepodColorIndex;
            set => SetProperty(ref _sidepodColorIndex, value, () => SidepodColorIndex);
        }
    }
}

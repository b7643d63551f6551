/*
 * Pastes the clipboard car onto a team's car as one undoable step. Before copying, it records the
 * team's current value and the clipboard value for each of thirteen colour-index properties. It
 * pushes that list onto the team's undo stack and empties the team's redo stack. The copy itself
 * uses the same mapper as the copy command, and CanExecute keeps the command disabled until a car
 * has been copied.
 */
using ArgEditor.Mappers;
using ArgEditor.Features.CarSet;
using ArgEditor.Features.CarSet.CarColors;
using ArgEditor.Features.UndoRedo;
using ArgEditor.Infrastructure;

namespace ArgEditor.Commands
{
    public class PasteCarFromClipboardCommand : CommandBase
    {
        public override void Execute(object parameter)
        {
            var teamViewModel = parameter as TeamViewModel;

            if (teamViewModel == null)
            {
                return;
            }

            var carViewModel = teamViewModel.Car;

            // If nothing has been copied yet, there is nothing to paste, and the undo stacks are
            // left alone.
            if (App.ClipboardCar == null)
            {
                return;
            }

            // The change list must be built before the mapping below; afterwards, the OldValue
            // reads would already hold the pasted values, and undo would restore nothing.
            var colorChangeList = CreateColorChangeListForCarPasteOperation(carViewModel, App.ClipboardCar);
            // Undo and redo stacks are kept per team and indexed by the team's Index. A new edit
            // clears the redo entries because they no longer follow from the current state.
            App.CarColorUndoStacks[teamViewModel.Index].Push(colorChangeList);
            App.CarColorRedoStacks[teamViewModel.Index].Clear();

            Mapper.MapCarEditingViewModel(App.ClipboardCar, carViewModel);
        }

        /// <summary>
        /// Builds one ColorChange per colour property, each holding the reflected property, the
        /// value before the paste (from car) and the value after it (from sourceCar). For example,
        /// if the team's sidepod index is 5 and the clipboard's is 12, the sidepod entry gets
        /// OldValue 5 and NewValue 12.
        /// </summary>
        private ColorChangeList CreateColorChangeListForCarPasteOperation(CarEditingViewModel car, CarEditingViewModel sourceCar)
        {
            return new ColorChangeList
            {
                new ColorChange
                {
                    // Properties are looked up by name, so renaming one without updating its
                    // string here makes GetProperty return null for it.
                    Property = new ColorPropertyWrapper(typeof(CarEditingViewModel).GetProperty("CockpitFrontColorIndex")),
                    NewValue = sourceCar.CockpitFrontColorIndex,
                    OldValue = car.CockpitFrontColorIndex
                },
                new ColorChange
                {
                    Property = new ColorPropertyWrapper(typeof(CarEditingViewModel).GetProperty("CockpitSideColorIndex")),
                    NewValue = sourceCar.CockpitSideColorIndex,
                    OldValue = car.CockpitSideColorIndex
                },
                new ColorChange
                {
                    Property = new ColorPropertyWrapper(typeof(CarEditingViewModel).GetProperty("EngineCoverColorIndex")),
                    NewValue = sourceCar.EngineCoverColorIndex,
                    OldValue = car.EngineCoverColorIndex
                },
                new ColorChange
                {
                    Property = new ColorPropertyWrapper(typeof(CarEditingViewModel).GetProperty("EngineCoverRearColorIndex")),
                    NewValue = sourceCar.EngineCoverRearColorIndex,
                    OldValue = car.EngineCoverRearColorIndex
                },
                new ColorChange
                {
                    Property = new ColorPropertyWrapper(typeof(CarEditingViewModel).GetProperty("EngineCoverSideColorIndex")),
                    NewValue = sourceCar.EngineCoverSideColorIndex,
                    OldValue = car.EngineCoverSideColorIndex
                },
                new ColorChange
                {
                    Property = new ColorPropertyWrapper(typeof(CarEditingViewModel).GetProperty("FrontAndRearWingColorIndex")),
                    NewValue = sourceCar.FrontAndRearWingColorIndex,
                    OldValue = car.FrontAndRearWingColorIndex
                },
                new ColorChange
                {
                    Property = new ColorPropertyWrapper(typeof(CarEditingViewModel).GetProperty("FrontWingEndplateColorIndex")),
                    NewValue = sourceCar.FrontWingEndplateColorIndex,
                    OldValue = car.FrontWingEndplateColorIndex
                },
                new ColorChange
                {
                    Property = new ColorPropertyWrapper(typeof(CarEditingViewModel).GetProperty("NoseAngleColorIndex")),
                    NewValue = sourceCar.NoseAngleColorIndex,
                    OldValue = car.NoseAngleColorIndex
                },
                new ColorChange
                {
                    Property = new ColorPropertyWrapper(typeof(CarEditingViewModel).GetProperty("NoseSideColorIndex")),
                    NewValue = sourceCar.NoseSideColorIndex,
                    OldValue = car.NoseSideColorIndex
                },
                new ColorChange
                {
                    Property = new ColorPropertyWrapper(typeof(CarEditingViewModel).GetProperty("NoseTopColorIndex")),
                    NewValue = sourceCar.NoseTopColorIndex,
                    OldValue = car.NoseTopColorIndex
                },
                new ColorChange
                {
                    Property = new ColorPropertyWrapper(typeof(CarEditingViewModel).GetProperty("RearWingSideColorIndex")),
                    NewValue = sourceCar.RearWingSideColorIndex,
                    OldValue = car.RearWingSideColorIndex
                },
                new ColorChange
                {
                    Property = new ColorPropertyWrapper(typeof(CarEditingViewModel).GetProperty("SidepodTopColorIndex")),
                    NewValue = sourceCar.SidepodTopColorIndex,
                    OldValue = car.SidepodTopColorIndex
                },
                new ColorChange
                {
                    Property = new ColorPropertyWrapper(typeof(CarEditingViewModel).GetProperty("SidepodColorIndex")),
                    NewValue = sourceCar.SidepodColorIndex,
                    OldValue = car.SidepodColorIndex
                },
            };
        }

        /// <summary>
        /// Returns true once the copy command has created the clipboard car, which is what enables
        /// pasting.
        /// </summary>
        public override bool CanExecute(object parameter)
        {
            return App.ClipboardCar != null;
        }
    }
}

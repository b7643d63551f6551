/*
 * Checks three car-colour paths: undoing and redoing one colour change through a pair of stacks,
 * saving a car's thirteen colour indices to a legacy car file and mapping them back into a new
 * car, and the palette tools' arithmetic on a single index. The undo test calls
 * ProcessColorChangeStacks twice with the stacks swapped, so one method serves both undo and redo
 * by moving a change list from the stack it reads to the other.
 */
using System.Collections.Generic;
using System.IO;
using ArgData;
using ArgEditor.Features.CarSet;
using ArgEditor.Features.CarSet.CarColors;
using ArgEditor.Features.Palette;
using ArgEditor.Features.UndoRedo;
using ArgEditor.Interactors;
using ArgEditor.Mappers;
using Xunit;

namespace ArgEditor.Tests
{
    public class CarColorTests
    {
        [Fact]
        public void UndoOfAPaintRestoresTheOldColourAndRedoPaintsItAgain()
        {
            // The car already shows the new value 0x25, as it would just after painting, and the
            // undo stack holds the change from 0x10 to 0x25.
            var car = new CarEditingViewModel { NoseTopColorIndex = 0x25 };
            var undo = new Stack<ColorChangeList>();
            var redo = new Stack<ColorChangeList>();
            undo.Push(new ColorChangeList
            {
                new ColorChange
                {
                    Property = new ColorPropertyWrapper(typeof(CarEditingViewModel).GetProperty("NoseTopColorIndex")),
                    OldValue = 0x10, NewValue = 0x25, PaintedElement = PaintedElement.Car
                }
            });

            // Reading from the undo stack puts OldValue back on the car and moves the change list
            // onto the redo stack, as the three assertions below show.
            UndoRedoService.ProcessColorChangeStacks(car, undo, redo);

            Assert.Equal(0x10, car.NoseTopColorIndex);
            Assert.Empty(undo);
            Assert.Single(redo);

            // With the stacks swapped the same call redoes: NewValue 0x25 is applied and the list
            // returns to the undo stack.
            UndoRedoService.ProcessColorChangeStacks(car, redo, undo);

            Assert.Equal(0x25, car.NoseTopColorIndex);
            Assert.Empty(redo);
            Assert.Single(undo);
        }

        [Fact]
        public void CarFileSavedFromACarLoadsBackIntoAnotherCar()
        {
            var path = Path.GetTempFileName();
            var saved = new CarEditingViewModel
            {
                CockpitFrontColorIndex = 1, CockpitSideColorIndex = 2, EngineCoverColorIndex = 3, EngineCoverRearColorIndex = 4,
                EngineCoverSideColorIndex = 5, FrontAndRearWingColorIndex = 6, FrontWingEndplateColorIndex = 7, NoseAngleColorIndex = 8,
                NoseSideColorIndex = 9, NoseTopColorIndex = 10, RearWingSideColorIndex = 11, SidepodTopColorIndex = 12, SidepodColorIndex = 13
            };

            try
            {
                // The round trip is view model to data car, data car to file, file to data car,
                // then into a fresh view model; each part gets a different value from 1 to 13, so
                // two swapped fields would fail the comparison.
                LegacyCarFiles.Save(Mapper.MapViewModelCarToDataCar(saved), path);
                var loaded = new CarEditingViewModel();
                Mapper.MapDataCarToViewModelCar(LegacyCarFileLoader.Load(path), loaded);

                Assert.Equal(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13 }, new[]
                {
                    loaded.CockpitFrontColorIndex, loaded.CockpitSideColorIndex, loaded.EngineCoverColorIndex, loaded.EngineCoverRearColorIndex,
                    loaded.EngineCoverSideColorIndex, loaded.FrontAndRearWingColorIndex, loaded.FrontWingEndplateColorIndex, loaded.NoseAngleColorIndex,
                    loaded.NoseSideColorIndex, loaded.NoseTopColorIndex, loaded.RearWingSideColorIndex, loaded.SidepodTopColorIndex, loaded.SidepodColorIndex
                });
            }
            finally
            {
                // Runs even when an assertion throws, so the temp file never outlives the test.
                File.Delete(path);
            }
        }

        [Fact]
        public void PaletteToolsPaintTheSelectedColourOrStepOneShadeWithinTheRamp()
        {
            // Arguments are tool, current index and selected index: Paint takes the selected 0x90,
            // PickupColor leaves the current 0x25, and Darker or Brighter step by one, while at
            // 0x20 and 0x2F, the ends of the ramp holding 0x25, a further step leaves the index
            // unchanged.
            Assert.Equal(0x90, PaletteActionService.GetNewValue(PaletteTool.Paint, 0x25, 0x90));
            Assert.Equal(0x25, PaletteActionService.GetNewValue(PaletteTool.PickupColor, 0x25, 0x90));
            Assert.Equal(0x24, PaletteActionService.GetNewValue(PaletteTool.Darker, 0x25, 0x90));
            Assert.Equal(0x26, PaletteActionService.GetNewValue(PaletteTool.Brighter, 0x25, 0x90));
            Assert.Equal(0x20, PaletteActionService.GetNewValue(PaletteTool.Darker, 0x20, 0x90));
            Assert.Equal(0x2F, PaletteActionService.GetNewValue(PaletteTool.Brighter, 0x2F, 0x90));
        }
    }
}

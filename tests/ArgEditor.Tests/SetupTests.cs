/*
 * Saves one car setup through SaveSingleSetupFileCommand and loads it into another through
 * LoadSingleSetupFileCommand, both given the same temp path by TestFileDialog, then checks
 * gear-order validation and the tyre compound check boxes.
 */
using System.IO;
using ArgData.Entities;
using ArgEditor.Features.CarSetupEditing;
using Xunit;

namespace ArgEditor.Tests
{
    public class SetupTests
    {
        [Fact]
        public void SingleSetupFileSavedByTheCommandLoadsBackIntoAnotherSetup()
        {
            var path = Path.GetTempFileName();
            var saved = new SetupViewModel("Saved")
            {
                FrontWing = 12, RearWing = 17, BrakeBalance = -3,
                GearRatio1 = 20, GearRatio2 = 28, GearRatio3 = 35, GearRatio4 = 41, GearRatio5 = 49, GearRatio6 = 55,
                TyreCompound = SetupTyreCompound.A
            };

            // The dialog returns the temp path, so save and load need no user and hit the same
            // file.
            new SaveSingleSetupFileCommand(new TestFileDialog(path)).Execute(saved);
            var loaded = new SetupViewModel("Loaded");
            new LoadSingleSetupFileCommand(new TestFileDialog(path)).Execute(loaded);

            // Expected values are boxed with the exact property types, since a boxed int 12 does
            // not equal a boxed byte 12.
            Assert.Equal(new object[] { (byte)12, (byte)17, (sbyte)-3, (byte)20, (byte)28, (byte)35, (byte)41, (byte)49, (byte)55, SetupTyreCompound.A },
                new object[] { loaded.FrontWing, loaded.RearWing, loaded.BrakeBalance, loaded.GearRatio1, loaded.GearRatio2, loaded.GearRatio3, loaded.GearRatio4, loaded.GearRatio5, loaded.GearRatio6, loaded.TyreCompound });
            Assert.True(loaded.IsTyreCompoundA);
            Assert.False(loaded.IsTyreCompoundC);
        }

        [Fact]
        public void GearRatioNotAboveTheGearBelowIsMarkedOnBothGears()
        {
            var setup = new SetupViewModel("Gears");

            // Setting gear 3 to 32 flags gears 2 and 3 together while gear 1 stays clear; raising
            // it to 40 makes the setup valid again.
            setup.GearRatio3 = 32;

            Assert.False(setup.IncorrectGearRatio1);
            Assert.True(setup.IncorrectGearRatio2);
            Assert.True(setup.IncorrectGearRatio3);
            Assert.False(setup.IsValid);

            setup.GearRatio3 = 40;

            Assert.True(setup.IsValid);
        }

        [Fact]
        public void TickingATyreCompoundSelectsItAndClearsTheOthers()
        {
            var setup = new SetupViewModel("Tyres");

            // Ticking D sets TyreCompound and clears C, so the check boxes act as one choice.
            setup.IsTyreCompoundD = true;

            Assert.Equal(SetupTyreCompound.D, setup.TyreCompound);
            Assert.False(setup.IsTyreCompoundC);
        }
    }
}

/*
 * Copies edited car-set data from the main view model into a game executable opened through
 * ArgData. Both public entry points open the file through GetExeFile, which turns any load failure
 * into a message box and a null, and then call the per-section writers. One entry point runs every
 * section; the other runs only the sections ticked in an ExportViewModel. The colour and helmet
 * sections read the existing tables from the file, overwrite the supported entries and write the
 * whole table back, while the other sections build fresh ArgData entities or write single values.
 * Driver data is matched to the file by driver number, and a blank placeholder stands in for
 * numbers that no driver holds.
 */
using System;
using System.Linq;
using System.Windows;

using ArgData;
using ArgData.Entities;

using ArgEditor.Features.CarSet;
using ArgEditor.Features.CarSet.CarColors;
using ArgEditor.Features.CarSet.HelmetColors;
using ArgEditor.Features.CarSet.PitCrew;
using ArgEditor.Features.GameSettings;
using ArgEditor.Features.ImportExport.ExportTo;
using ArgEditor.Features.Main;
using ArgEditor.Mappers;

namespace ArgEditor.Features.ImportExport
{
    public class GpExeFileWriter
    {
        /// <summary>
        /// Writes all eleven sections in a fixed order. When the file cannot be opened it returns
        /// without writing anything, because the user has already been shown the error message.
        /// </summary>
        public void WriteViewModelToExe(MainViewModel viewModel, string exePath)
        {
            var exeFile = GetExeFile(exePath);
            if (exeFile == null)
            {
                return;
            }

            WriteCarColors(viewModel, exeFile);
            WritePitCrewColors(viewModel, exeFile);
            WriteTeamHorsepower(viewModel, exeFile);
            WriteDriverNumbers(viewModel, exeFile);
            WriteGripLevels(viewModel, exeFile);
            WriteHelmetColors(viewModel, exeFile);
            WritePlayerHorsepower(viewModel, exeFile);
            WriteGeneralGripLevel(viewModel, exeFile);
            WriteWeatherSettings(viewModel, exeFile);
            WritePointsSystem(viewModel, exeFile);
            WriteDamageSettings(viewModel, exeFile);
        }

        /// <summary>
        /// Does the same writes as the overload above, but each section is gated by its flag on
        /// exportViewModel. The return value tells the caller whether the file could not be opened
        /// (false) or the export finished (true), and it is true even when no flag is set.
        /// </summary>
        public bool WriteViewModelToExe(MainViewModel viewModel, string exePath, ExportViewModel exportViewModel)
        {
            var exeFile = GetExeFile(exePath);
            if (exeFile == null)
            {
                return false;
            }

            if (exportViewModel.ApplyCarColors)
            {
                WriteCarColors(viewModel, exeFile);
            }

            if (exportViewModel.ApplyPitCrewColors)
            {
                WritePitCrewColors(viewModel, exeFile);
            }

            if (exportViewModel.ApplyTeamHorsepower)
            {
                WriteTeamHorsepower(viewModel, exeFile);
            }
            
            if (exportViewModel.ApplyDriverNumbers)
            {
                WriteDriverNumbers(viewModel, exeFile);
            }
            
            // The driver performance flag covers both the race and the qualifying grip levels,
            // which WriteGripLevels writes together.
            if (exportViewModel.ApplyDriverPerformanceValues)
            {
                WriteGripLevels(viewModel, exeFile);
            }
            
            if (exportViewModel.ApplyHelmetColors)
            {
                WriteHelmetColors(viewModel, exeFile);
            }
            
            if (exportViewModel.ApplyPlayerHorsepowerValue)
            {
                WritePlayerHorsepower(viewModel, exeFile);
            }
            
            if (exportViewModel.ApplyGeneralAIGrip)
            {
                WriteGeneralGripLevel(viewModel, exeFile);
            }
            
            if (exportViewModel.ApplyWeatherSettings)
            {
                WriteWeatherSettings(viewModel, exeFile);
            }
            
            if (exportViewModel.ApplyPointsSystem)
            {
                WritePointsSystem(viewModel, exeFile);
            }
           
            if (exportViewModel.ApplyDamageSettings)
            {
                WriteDamageSettings(viewModel, exeFile);
            }
            return true;
        }

        /// <summary>
        /// Any exception from GpExeFile.At, whatever its cause, is reported to the user as an
        /// invalid file and turned into null, so callers only test for null and never see the
        /// exception.
        /// </summary>
        private static GpExeFile GetExeFile(string exePath)
        {
            try
            {
                return GpExeFile.At(exePath);
            }
            catch
            {
                MessageBox.Show(
                    "Not a valid GP.EXE file. Please try again!",
                    "ArgEditor",
                    MessageBoxButton.OK,
                    MessageBoxImage.Hand);
                return null;
            }
        }

        /// <summary>
        /// Reads the file's current car colour table so the writer receives a full list. It then
        /// overwrites the thirteen colour indexes of each of the first TeamCountSupported teams
        /// from the view-model team at the same position, and writes the table back.
        /// </summary>
        private static void WriteCarColors(MainViewModel viewModel, GpExeFile exeFile)
        {
            var teamsToBeWritten = CarColorReader.For(exeFile).ReadCarColors();
            // Requires viewModel.Teams to hold at least TeamCountSupported teams, because
            // view-model team i supplies the colours for file entry i.
            for (var i = 0; i < ArgEditorConstants.TeamCountSupported; i++)
            {
                var dataCar = teamsToBeWritten[i];
                CarEditingViewModel carEditingViewModel = viewModel.Teams[i].Car;
               
                dataCar.EngineCover = carEditingViewModel.EngineCoverColorIndex;
                dataCar.NoseTop = carEditingViewModel.NoseTopColorIndex;
                dataCar.FrontWingEndplate = carEditingViewModel.FrontWingEndplateColorIndex;
                dataCar.RearWingSide = carEditingViewModel.RearWingSideColorIndex;
                dataCar.Sidepod = carEditingViewModel.SidepodColorIndex;
                dataCar.FrontAndRearWing = carEditingViewModel.FrontAndRearWingColorIndex;
                dataCar.CockpitFront = carEditingViewModel.CockpitFrontColorIndex;
                dataCar.NoseAngle = carEditingViewModel.NoseAngleColorIndex;
                dataCar.CockpitSide = carEditingViewModel.CockpitSideColorIndex;
                dataCar.EngineCoverSide = carEditingViewModel.EngineCoverSideColorIndex;
                dataCar.EngineCoverRear = carEditingViewModel.EngineCoverRearColorIndex;
                dataCar.SidepodTop = carEditingViewModel.SidepodTopColorIndex;
                dataCar.NoseSide = carEditingViewModel.NoseSideColorIndex;
            }
            // Makes one write call for the whole list, after every supported team has been
            // updated.
            CarColorWriter.For(exeFile).WriteCarColors(teamsToBeWritten);
        }

        /// <summary>
        /// Follows the same read-modify-write pattern as WriteCarColors, for the five pit crew
        /// colour indexes of each supported team.
        /// </summary>
        private static void WritePitCrewColors(MainViewModel viewModel, GpExeFile exeFile)
        {
            var teamsToBeWritten = PitCrewColorReader.For(exeFile).ReadPitCrewColors();
            for (var i = 0; i < ArgEditorConstants.TeamCountSupported; i++)
            {
                var dataPitCrew = teamsToBeWritten[i];
                PitCrewViewModel viewModelPitCrew = viewModel.Teams[i].PitCrew;

                dataPitCrew.ShirtPrimary = viewModelPitCrew.ShirtPrimaryColorIndex;
                dataPitCrew.ShirtSecondary = viewModelPitCrew.ShirtSecondaryColorIndex;
                dataPitCrew.PantsPrimary = viewModelPitCrew.PantsPrimaryColorIndex;
                dataPitCrew.PantsSecondary = viewModelPitCrew.PantsSecondaryColorIndex;
                dataPitCrew.Socks = viewModelPitCrew.SocksColorIndex;
            }
            PitCrewColorWriter.For(exeFile).WritePitCrewColors(teamsToBeWritten);
        }

        /// <summary>
        /// Writes horsepower team by team, using the team's position as the index; no existing
        /// values are read first.
        /// </summary>
        private static void WriteTeamHorsepower(MainViewModel viewModel, GpExeFile exeFile)
        {
            var teamHpWriter = TeamHorsepowerWriter.For(exeFile);
            for (var i = 0; i < ArgEditorConstants.TeamCountSupported; i++)
            {
                var viewModelTeamHorsepower = viewModel.Teams[i].Horsepower;
                teamHpWriter.WriteTeamHorsepower(i, viewModelTeamHorsepower);
            }
        }

        /// <summary>
        /// Builds the driver-number table by slot position: slot i gets the number of
        /// viewModel.Drivers[i], or 0 when that driver or its team is disabled.
        /// </summary>
        private static void WriteDriverNumbers(MainViewModel viewModel, GpExeFile exeFile)
        {
            var driverNumberList = new DriverNumberList();

            for (var i = 0; i < ArgEditorConstants.DriverCountSupported; i++)
            {
                DriverViewModel viewModelDriver = viewModel.Drivers[i];
                byte driverNumber = viewModel.Drivers[i].Number;
                
                // Either check on its own forces 0, so a driver on a disabled team is cleared even
                // when the driver itself is enabled.
                if (!viewModelDriver.Enabled)
                {
                    driverNumber = 0;
                }
                
                if (!viewModelDriver.Team.Enabled)
                {
                    driverNumber = 0;
                }

                // The key here is the slot index i, unlike the grip and helmet writers, which key
                // by driver number.
                driverNumberList[Convert.ToByte(i)] = driverNumber;
            }
            
            DriverNumberWriter.For(exeFile).WriteDriverNumbers(driverNumberList);
        }

        /// <summary>
        /// Builds fresh race and qualifying lists keyed by driver numbers 1 to DriverCountSupported
        /// and looks each number up among the drivers, so grip follows the number a driver carries
        /// rather than the driver's slot. For example, loop index 0 fills the entries for number 1
        /// from whichever driver has Number 1.
        /// </summary>
        private static void WriteGripLevels(MainViewModel viewModel, GpExeFile exeFile)
        {
            var driverPerformanceWriter = DriverPerformanceWriter.For(exeFile);
            var raceDriverPerformance = new DriverPerformanceList();
            var qualifyingDriverPerformance = new DriverPerformanceList();

            for (var i = 0; i < ArgEditorConstants.DriverCountSupported; i++)
            {
                DriverViewModel driver = GetDriverWithNumber(viewModel.Drivers, Convert.ToByte(i + 1));
                raceDriverPerformance.SetByDriverNumber(Convert.ToByte(i + 1), driver.RaceGripLevel);
                qualifyingDriverPerformance.SetByDriverNumber(Convert.ToByte(i + 1), driver.QualifyingGripLevel);
            }

            // Both lists go through the same writer, and only after every number has been filled.
            driverPerformanceWriter.WriteRacePerformanceLevels(raceDriverPerformance);
            driverPerformanceWriter.WriteQualifyingPerformanceLevels(qualifyingDriverPerformance);
        }

        /// <summary>
        /// Returns the only driver with the given number. When no driver has it, returns a new
        /// placeholder built from that number with an empty name, so callers always get a driver
        /// back. SingleOrDefault throws InvalidOperationException if two drivers share the number.
        /// </summary>
        private static DriverViewModel GetDriverWithNumber(System.Collections.Generic.IList<DriverViewModel> drivers, byte number)
        {
            var result = drivers.SingleOrDefault(d => d.Number == number);
            if (result == null)
                result = new DriverViewModel(number, "", 0, 0);
            return result;
        }

        /// <summary>
        /// Reads the existing helmet table and, for every driver number from 1 to DriverNumberMax,
        /// copies the visor, visor surround and thirteen stripe colour indexes from the driver
        /// holding that number (or from a placeholder when none does). It then writes the table
        /// back.
        /// </summary>
        private void WriteHelmetColors(MainViewModel viewModel, GpExeFile exeFile)
        {
            var helmetsToBeWritten = HelmetColorReader.For(exeFile).ReadHelmetColors();
            // This loop runs up to DriverNumberMax, whereas WriteGripLevels stops at
            // DriverCountSupported.
            for (byte i = 1; i <= ArgEditorConstants.DriverNumberMax; i++)
            {
                var dataHelmet = helmetsToBeWritten.GetByDriverNumber(i);
                HelmetViewModel viewModelDriverHelmet = GetDriverWithNumber(viewModel.Drivers, i).Helmet;

                dataHelmet.Visor = viewModelDriverHelmet.VisorColorIndex;
                dataHelmet.VisorSurround = viewModelDriverHelmet.VisorSurroundColorIndex;
                // Stripe properties 1 to 13 map to Stripes indexes 0 to 12.
                dataHelmet.Stripes[0] = viewModelDriverHelmet.Stripe1ColorIndex;
                dataHelmet.Stripes[1] = viewModelDriverHelmet.Stripe2ColorIndex;
                dataHelmet.Stripes[2] = viewModelDriverHelmet.Stripe3ColorIndex;
                dataHelmet.Stripes[3] = viewModelDriverHelmet.Stripe4ColorIndex;
                dataHelmet.Stripes[4] = viewModelDriverHelmet.Stripe5ColorIndex;
                dataHelmet.Stripes[5] = viewModelDriverHelmet.Stripe6ColorIndex;
                dataHelmet.Stripes[6] = viewModelDriverHelmet.Stripe7ColorIndex;
                dataHelmet.Stripes[7] = viewModelDriverHelmet.Stripe8ColorIndex;
                dataHelmet.Stripes[8] = viewModelDriverHelmet.Stripe9ColorIndex;
                dataHelmet.Stripes[9] = viewModelDriverHelmet.Stripe10ColorIndex;
                dataHelmet.Stripes[10] = viewModelDriverHelmet.Stripe11ColorIndex;
                dataHelmet.Stripes[11] = viewModelDriverHelmet.Stripe12ColorIndex;
                dataHelmet.Stripes[12] = viewModelDriverHelmet.Stripe13ColorIndex;
                
            }
            
            HelmetColorWriter.For(exeFile).WriteHelmetColors(helmetsToBeWritten);
        }

        /// <summary>
        /// Writes the single player horsepower value; this class applies no range check to it.
        /// </summary>
        private static void WritePlayerHorsepower(MainViewModel viewModel, GpExeFile exeFile)
        {
            PlayerHorsepowerWriter.For(exeFile).WritePlayerHorsepower(viewModel.PlayerHorsepower);
        }

        /// <summary>
        /// Values outside 1 to 100 are skipped without any write or warning, so the file keeps its
        /// current level. For example, the -1 that LegacyCarSetLoader stores for a missing AIGrip
        /// key leaves the file unchanged.
        /// </summary>
        private static void WriteGeneralGripLevel(MainViewModel viewModel, GpExeFile exeFile)
        {
            if (viewModel.GeneralGripLevel < 1 || viewModel.GeneralGripLevel > 100)
            {
                return;
            }

            DriverPerformanceWriter.For(exeFile).WriteGeneralGripLevel(viewModel.GeneralGripLevel);
        }

        /// <summary>
        /// Clamps the chance of rain into 0 to 100 before the byte cast, and stores the clamped
        /// value back into the view model, so the view model afterwards holds what was written. For
        /// example, 150 becomes 100 and -1 becomes 0.
        /// </summary>
        private static void WriteWeatherSettings(MainViewModel viewModel, GpExeFile exeFile)
        {
            if (viewModel.ChanceOfRainPercent < 0)
            {
                viewModel.ChanceOfRainPercent = 0;
            }

            if (viewModel.ChanceOfRainPercent > 100)
            {
                viewModel.ChanceOfRainPercent = 100;
            }

            var wetWeatherSettingsWriter = WetWeatherSettingsWriter.For(exeFile);
            // Builds a fresh settings object from just these two values rather than reading the
            // file's current weather settings.
            var settings = new WetWeatherSettings
                               {
                                   ChanceOfRain = (byte) viewModel.ChanceOfRainPercent, 
                                   RainAtFirstTrack = viewModel.RainAtFirstTrack
                               };

            wetWeatherSettingsWriter.WriteSettings(settings);
        }

        /// <summary>
        /// Maps the view model's points system into a new ArgData entity through Mapper and writes
        /// it as a whole.
        /// </summary>
        private static void WritePointsSystem(MainViewModel viewModel, GpExeFile exeFile)
        {
            var dataPointsSystem = new PointsSystem();
            Mapper.MapPointsSystemViewModelToData(viewModel.PointsSystem, dataPointsSystem);
            PointsSystemWriter.For(exeFile).Write(dataPointsSystem);
        }

        /// <summary>
        /// Copies the six damage values into a new entity. YellowFlagsAfterSeconds and
        /// RemoveCarsAfterSeconds carry different names on the ArgData side.
        /// </summary>
        private static void WriteDamageSettings(MainViewModel viewModel, GpExeFile exeFile)
        {
            DamageSettingsViewModel vmDamageSettings = viewModel.DamageSettings;
            var dataDamageSettings = new DamageSettings
                                         {
                                             RetireAfterHittingWall = vmDamageSettings.RetireAfterHittingWall,
                                             RetireAfterHittingOtherCar = vmDamageSettings.RetireAfterHittingOtherCar,
                                             DamageAfterHittingWall = vmDamageSettings.DamageAfterHittingWall,
                                             DamageAfterHittingOtherCar = vmDamageSettings.DamageAfterHittingOtherCar,
                                             YellowFlagsForStationaryCarsAfterSeconds =
                                                 vmDamageSettings.YellowFlagsAfterSeconds,
                                             RetiredCarsRemovedAfterSeconds = vmDamageSettings.RemoveCarsAfterSeconds
                                         };

            DamageSettingsWriter.For(exeFile).Write(dataDamageSettings);
        }
    }
}

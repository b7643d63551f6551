/*
 * Copies editor state from the main view model into a GP.EXE file, either every section or only
 * the sections ticked in an export view model. Each section has its own method that builds ArgData
 * entities and passes them to the matching writer for the opened file. The colour sections first
 * read the current entities from the file, overwrite their colour indexes from the view model, and
 * then write the list back; the other sections build fresh data. If the path cannot be opened as a
 * GP.EXE, a message box is shown and nothing is written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using ArgData;
using ArgData.Entities;
using ArgEditor.Mappers;
using ArgEditor.Features.CarSet;
using ArgEditor.Features.ImportExport.ExportTo;
using ArgEditor.Features.Main;

namespace ArgEditor.Interactors
{
	public class GpExeFileWriter
	{
		///<summary>
		/// Writes all information found in the supplied ViewModel to GP.EXE.
		/// </summary>
		public void WriteViewModelToExe(MainViewModel viewModel, string exePath)
		{
			// A null file means GetExeFile has already told the user, so the method just stops.
			var exeFile = GetExeFile(exePath);
			if (exeFile == null) return;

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

		///<summary>
		/// Writes all information considered valid by the supplied ExportViewModel to GP.EXE,
		/// using the supplied ViewModel as a source for everything to write.
		/// </summary>
		public void WriteViewModelToExe(MainViewModel viewModel, string exePath, ExportViewModel exportViewModel)
		{
			var exeFile = GetExeFile(exePath);
			if (exeFile == null) return;

			// Sections run in the same order as the full write; each flag only decides whether its
			// section is written.
			if (exportViewModel.ApplyCarColors)
				WriteCarColors(viewModel, exeFile);
			if (exportViewModel.ApplyPitCrewColors)
				WritePitCrewColors(viewModel, exeFile);
			if (exportViewModel.ApplyTeamHorsepower)
				WriteTeamHorsepower(viewModel, exeFile);
			if (exportViewModel.ApplyDriverNumbers)
				WriteDriverNumbers(viewModel, exeFile);
			if (exportViewModel.ApplyDriverPerformanceValues)
				WriteGripLevels(viewModel, exeFile);
			if (exportViewModel.ApplyHelmetColors)
				WriteHelmetColors(viewModel, exeFile);
			if (exportViewModel.ApplyPlayerHorsepowerValue)
				WritePlayerHorsepower(viewModel, exeFile);
			if (exportViewModel.ApplyGeneralAIGrip)
				WriteGeneralGripLevel(viewModel, exeFile);
			if (exportViewModel.ApplyWeatherSettings)
				WriteWeatherSettings(viewModel, exeFile);
			if (exportViewModel.ApplyPointsSystem)
				WritePointsSystem(viewModel, exeFile);
			if (exportViewModel.ApplyDamageSettings)
				WriteDamageSettings(viewModel, exeFile);
		}

		/// <summary>
		/// Any exception from opening the file becomes a message box and a null result, so callers
		/// only need to check for null.
		/// </summary>
		private static GpExeFile GetExeFile(string exePath)
		{
			try
			{
				return GpExeFile.At(exePath);
			}
			catch (Exception)
			{
				MessageBox.Show("Not a valid GP.EXE file. Please try again!", "ArgEditor", MessageBoxButton.OK, MessageBoxImage.Hand);
				return null;
			}
		}

		private static void WriteCarColors(MainViewModel viewModel, GpExeFile exeFile)
		{
			// Reading first supplies the entities for all 18 cars; only the colour indexes below
			// are replaced before the list goes back through the writer.
			var carColors = CarColorReader.For(exeFile).ReadCarColors();

			// Teams are matched to cars by position, so viewModel.Teams needs at least 18 entries
			// in the file's order.
			for (var carIndex = 0; carIndex < ArgEditorConstants.TeamCountSupported; ++carIndex)
			{
				var car = carColors[carIndex];
				var carColor = viewModel.Teams[carIndex].Car;

				car.EngineCover = carColor.EngineCoverColorIndex;
				car.NoseTop = carColor.NoseTopColorIndex;
				car.FrontWingEndplate = carColor.FrontWingEndplateColorIndex;
				car.RearWingSide = carColor.RearWingSideColorIndex;
				car.Sidepod = carColor.SidepodColorIndex;
				car.FrontAndRearWing = carColor.FrontAndRearWingColorIndex;
				car.CockpitFront = carColor.CockpitFrontColorIndex;
				car.NoseAngle = carColor.NoseAngleColorIndex;
				car.CockpitSide = carColor.CockpitSideColorIndex;
				car.EngineCoverSide = carColor.EngineCoverSideColorIndex;
				car.EngineCoverRear = carColor.EngineCoverRearColorIndex;
				car.SidepodTop = carColor.SidepodTopColorIndex;
				car.NoseSide = carColor.NoseSideColorIndex;
			}

			CarColorWriter.For(exeFile).WriteCarColors(carColors);
		}

		private static void WritePitCrewColors(MainViewModel viewModel, GpExeFile exeFile)
		{
			var pitCrewColors = PitCrewColorReader.For(exeFile).ReadPitCrewColors();

			// Pit crews follow the same pattern as car colours: read, overwrite by team position
			// 0–17, then write the whole list.
			for (var index = 0; index < ArgEditorConstants.TeamCountSupported; ++index)
			{
				var pitCrew = pitCrewColors[index];
				var pitCrewVM = viewModel.Teams[index].PitCrew;
				pitCrew.ShirtPrimary = pitCrewVM.ShirtPrimaryColorIndex;
				pitCrew.ShirtSecondary = pitCrewVM.ShirtSecondaryColorIndex;
				pitCrew.PantsPrimary = pitCrewVM.PantsPrimaryColorIndex;
				pitCrew.PantsSecondary = pitCrewVM.PantsSecondaryColorIndex;
				pitCrew.Socks = pitCrewVM.SocksColorIndex;
			}

			PitCrewColorWriter.For(exeFile).WritePitCrewColors(pitCrewColors);
		}

		private static void WriteTeamHorsepower(MainViewModel viewModel, GpExeFile exeFile)
		{
			var teamHorsepower = TeamHorsepowerWriter.For(exeFile);
			// Team horsepower is written one team at a time, by team index 0–17.
			for (var teamIndex = 0; teamIndex < ArgEditorConstants.TeamCountSupported; ++teamIndex)
			{
				var hp = viewModel.Teams[teamIndex].Horsepower;
				teamHorsepower.WriteTeamHorsepower(teamIndex, hp);
			}
		}

		private static void WriteDriverNumbers(MainViewModel viewModel, GpExeFile exeFile)
		{
			var driverNumberList = new DriverNumberList();

			// The list is indexed by slot position 0–35, in viewModel.Drivers order, and each slot
			// gets that driver's number or 0.
			for (var driverIndex = 0; driverIndex < ArgEditorConstants.DriverCountSupported; ++driverIndex)
			{
				var driverViewModel = viewModel.Drivers[driverIndex];
				var number = viewModel.Drivers[driverIndex].Number;

				// Make sure all drivers for teams that are disabled aren't used at all
				if (!driverViewModel.Enabled)
					number = 0;
				if (!driverViewModel.Team.Enabled)
					number = 0;

				driverNumberList[Convert.ToByte(driverIndex)] = number;
			}

			DriverNumberWriter.For(exeFile).WriteDriverNumbers(driverNumberList);
		}

		private static void WriteGripLevels(MainViewModel viewModel, GpExeFile exeFile)
		{
			var gripLevelWriter = DriverPerformanceWriter.For(exeFile);

			var raceGripLevel = new DriverPerformanceList();
			var qualifyingGripLevel = new DriverPerformanceList();

			// Grip lists are keyed by driver number 1–36, not by slot, so each number is looked up
			// in the view model. A number that no driver holds takes the placeholder's values.
			for (var driverNumber = 0; driverNumber < ArgEditorConstants.DriverCountSupported; ++driverNumber)
			{
				var driver = GetDriverWithNumber(viewModel.Drivers, Convert.ToByte(driverNumber + 1));

				raceGripLevel.SetByDriverNumber(
					Convert.ToByte(driverNumber + 1), driver.RaceGripLevel);
				qualifyingGripLevel.SetByDriverNumber(
					Convert.ToByte(driverNumber + 1), driver.QualifyingGripLevel);
			}

			// Race and qualifying levels go through the same writer in two separate calls.
			gripLevelWriter.WriteRacePerformanceLevels(raceGripLevel);
			gripLevelWriter.WriteQualifyingPerformanceLevels(qualifyingGripLevel);
		}

		/// <summary>
		/// SingleOrDefault throws InvalidOperationException when two drivers share a number. With
		/// no match, it returns a placeholder built from the number, an empty name and zeros, which
		/// is never added to the driver list.
		/// </summary>
		private static DriverViewModel GetDriverWithNumber(IList<DriverViewModel> drivers, byte number)
		{
			var driver = drivers.SingleOrDefault(d => d.Number == number);
			if (driver == null)
				driver = new DriverViewModel(number, "", 0, 0);
			return driver;
		}

		private void WriteHelmetColors(MainViewModel viewModel, GpExeFile exeFile)
		{
			var helmetList = HelmetColorReader.For(exeFile).ReadHelmetColors();

			// Helmets cover numbers 1 to 40, more than the 36 drivers, so any number without a
			// driver takes its colours from a placeholder.
			for (byte driverNumber = 1; driverNumber <= ArgEditorConstants.DriverNumberMax; ++driverNumber)
			{
				var helmet = helmetList.GetByDriverNumber(driverNumber);
				var vmHelmet = GetDriverWithNumber(viewModel.Drivers, driverNumber).Helmet;

				helmet.Visor = vmHelmet.VisorColorIndex;
				helmet.VisorSurround = vmHelmet.VisorSurroundColorIndex;
				helmet.Stripes[0] = vmHelmet.Stripe1ColorIndex;
				helmet.Stripes[1] = vmHelmet.Stripe2ColorIndex;
				helmet.Stripes[2] = vmHelmet.Stripe3ColorIndex;
				helmet.Stripes[3] = vmHelmet.Stripe4ColorIndex;
				helmet.Stripes[4] = vmHelmet.Stripe5ColorIndex;
				helmet.Stripes[5] = vmHelmet.Stripe6ColorIndex;
				helmet.Stripes[6] = vmHelmet.Stripe7ColorIndex;
				helmet.Stripes[7] = vmHelmet.Stripe8ColorIndex;
				helmet.Stripes[8] = vmHelmet.Stripe9ColorIndex;
				helmet.Stripes[9] = vmHelmet.Stripe10ColorIndex;
				helmet.Stripes[10] = vmHelmet.Stripe11ColorIndex;
				helmet.Stripes[11] = vmHelmet.Stripe12ColorIndex;
				helmet.Stripes[12] = vmHelmet.Stripe13ColorIndex;
			}

			HelmetColorWriter.For(exeFile).WriteHelmetColors(helmetList);
		}

		private static void WritePlayerHorsepower(MainViewModel viewModel, GpExeFile exeFile)
		{
			PlayerHorsepowerWriter.For(exeFile).WritePlayerHorsepower(viewModel.PlayerHorsepower);
		}

		private static void WriteGeneralGripLevel(MainViewModel viewModel, GpExeFile exeFile)
		{
			// Values outside 1–100 are skipped without notice, so the file keeps its existing
			// general grip level.
			if (viewModel.GeneralGripLevel < 1 || viewModel.GeneralGripLevel > 100)
				return;

			DriverPerformanceWriter.For(exeFile).WriteGeneralGripLevel(viewModel.GeneralGripLevel);
		}

		private static void WriteWeatherSettings(MainViewModel viewModel, GpExeFile exeFile)
		{
			// The view model's own value is clamped in place, so the screen shows what is written,
			// and Convert.ToByte cannot throw. Example: 150 becomes 100 and -5 becomes 0.
			if (viewModel.ChanceOfRainPercent < 0)
				viewModel.ChanceOfRainPercent = 0;
			if (viewModel.ChanceOfRainPercent > 100)
				viewModel.ChanceOfRainPercent = 100;

			var writer = WetWeatherSettingsWriter.For(exeFile);

			var settings = new WetWeatherSettings
			{
				ChanceOfRain = Convert.ToByte(viewModel.ChanceOfRainPercent),
				RainAtFirstTrack = viewModel.RainAtFirstTrack
			};

			writer.WriteSettings(settings);
		}

		private static void WritePointsSystem(MainViewModel viewModel, GpExeFile exeFile)
		{
			var data = new PointsSystem();

			// The mapper fills the new PointsSystem from the view model before it is written.
			Mapper.MapPointsSystemViewModelToData(viewModel.PointsSystem, data);

			var writer = PointsSystemWriter.For(exeFile);
			writer.Write(data);
		}

		private static void WriteDamageSettings(MainViewModel viewModel, GpExeFile exeFile)
		{
			var viewModelData = viewModel.DamageSettings;

			// The yellow-flag and car-removal delays have different property names here than in
			// the view model.
			var writeData = new DamageSettings
			{
				RetireAfterHittingWall = viewModelData.RetireAfterHittingWall,
				RetireAfterHittingOtherCar = viewModelData.RetireAfterHittingOtherCar,
				DamageAfterHittingWall = viewModelData.DamageAfterHittingWall,
				DamageAfterHittingOtherCar = viewModelData.DamageAfterHittingOtherCar,
				YellowFlagsForStationaryCarsAfterSeconds = viewModelData.YellowFlagsAfterSeconds,
				RetiredCarsRemovedAfterSeconds = viewModelData.RemoveCarsAfterSeconds
			};

			var writer = DamageSettingsWriter.For(exeFile);

			writer.Write(writeData);
		}
	}
}

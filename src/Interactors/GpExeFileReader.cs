/*
 * Loads GP.EXE data into the main view model, either every section or only the sections ticked in
 * an import view model. Each section reads ArgData entities through the matching reader and copies
 * their values onto the existing view-model objects instead of replacing them. Driver numbers are
 * read before grip levels and helmet colours, because both look drivers up by number; a different
 * call order would give values to different drivers. A path that cannot be opened shows a message
 * box and leaves the view model unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using ArgData;
using ArgData.Entities;
using ArgEditor.Mappers;
using ArgEditor.Features.CarSet;
using ArgEditor.Features.ImportExport.ImportFrom;
using ArgEditor.Features.Main;

namespace ArgEditor.Interactors
{
	public class GpExeFileReader
	{
		///<summary>
		/// Updates given ViewModel
		/// with all information found in GP.EXE.
		/// </summary>
		public void UpdateViewModelFromExe(MainViewModel viewModel, string exePath)
		{
			// A null file means the user has already been told, so nothing is read.
			var exeFile = GetExeFile(exePath);
			if (exeFile == null) return;

			UpdateCarColors(viewModel, exeFile);
			UpdatePitCrewColors(viewModel, exeFile);
			UpdateTeamHorsepower(viewModel, exeFile);
			UpdateDriverNumbers(viewModel, exeFile);
			UpdateGripLevels(viewModel, exeFile);
			UpdateHelmetColors(viewModel, exeFile);
			UpdatePlayerHorsepower(viewModel, exeFile);
			UpdateGeneralGripLevel(viewModel, exeFile);
			UpdateWeatherSettings(viewModel, exeFile);
			UpdatePointsSystem(viewModel, exeFile);
			UpdateDamageSettings(viewModel, exeFile);
		}

		///<summary>
		/// Updates given ViewModel with all information considered valid
		/// by given ImportViewModel.
		/// </summary>
		public bool UpdateViewModelFromExe(MainViewModel viewModel, string exePath, ImportViewModel importViewModel)
		{
			var exeFile = GetExeFile(exePath);
			if (exeFile == null) return false;

			// Sections run in the same order as the full load. If driver numbers are not ticked,
			// grip and helmet lookups use the numbers already in the view model.
			if (importViewModel.ApplyCarColors)
				UpdateCarColors(viewModel, exeFile);
			if (importViewModel.ApplyPitCrewColors)
				UpdatePitCrewColors(viewModel, exeFile);
			if (importViewModel.ApplyTeamHorsepower)
				UpdateTeamHorsepower(viewModel, exeFile);
			if (importViewModel.ApplyDriverNumbers)
				UpdateDriverNumbers(viewModel, exeFile);
			if (importViewModel.ApplyDriverPerformanceValues)
				UpdateGripLevels(viewModel, exeFile);
			if (importViewModel.ApplyHelmetColors)
				UpdateHelmetColors(viewModel, exeFile);
			if (importViewModel.ApplyPlayerHorsepowerValue)
				UpdatePlayerHorsepower(viewModel, exeFile);
			if (importViewModel.ApplyGeneralAIGrip)
				UpdateGeneralGripLevel(viewModel, exeFile);
			if (importViewModel.ApplyWeatherSettings)
				UpdateWeatherSettings(viewModel, exeFile);
			if (importViewModel.ApplyPointsSystem)
				UpdatePointsSystem(viewModel, exeFile);
			if (importViewModel.ApplyDamageSettings)
				UpdateDamageSettings(viewModel, exeFile);
			return true;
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

		private static void UpdateCarColors(MainViewModel viewModel, GpExeFile exeFile)
		{
			var carColors = CarColorReader.For(exeFile).ReadCarColors();

			// Cars map to teams by position 0–17, the same pairing the writer uses.
			for (var carIndex = 0; carIndex < ArgEditorConstants.TeamCountSupported; ++carIndex)
			{
				var car = carColors[carIndex];
				var carColor = viewModel.Teams[carIndex].Car;

				carColor.EngineCoverColorIndex = car.EngineCover;
				carColor.NoseTopColorIndex = car.NoseTop;
				carColor.FrontWingEndplateColorIndex = car.FrontWingEndplate;
				carColor.RearWingSideColorIndex = car.RearWingSide;
				carColor.SidepodColorIndex = car.Sidepod;
				carColor.FrontAndRearWingColorIndex = car.FrontAndRearWing;
				carColor.CockpitFrontColorIndex = car.CockpitFront;
				carColor.NoseAngleColorIndex = car.NoseAngle;
				carColor.CockpitSideColorIndex = car.CockpitSide;
				carColor.EngineCoverSideColorIndex = car.EngineCoverSide;
				carColor.EngineCoverRearColorIndex = car.EngineCoverRear;
				carColor.SidepodTopColorIndex = car.SidepodTop;
				carColor.NoseSideColorIndex = car.NoseSide;
			}
		}

		private static void UpdatePitCrewColors(MainViewModel viewModel, GpExeFile exeFile)
		{
			var pitCrewColors = PitCrewColorReader.For(exeFile).ReadPitCrewColors();

			for (var index = 0; index < ArgEditorConstants.TeamCountSupported; ++index)
			{
				var pitCrew = pitCrewColors[index];
				var pitCrewVM = viewModel.Teams[index].PitCrew;
				pitCrewVM.ShirtPrimaryColorIndex = pitCrew.ShirtPrimary;
				pitCrewVM.ShirtSecondaryColorIndex = pitCrew.ShirtSecondary;
				pitCrewVM.PantsPrimaryColorIndex = pitCrew.PantsPrimary;
				pitCrewVM.PantsSecondaryColorIndex = pitCrew.PantsSecondary;
				pitCrewVM.SocksColorIndex = pitCrew.Socks;
			}
		}

		private static void UpdateTeamHorsepower(MainViewModel viewModel, GpExeFile exeFile)
		{
			var teamHorsepower = TeamHorsepowerReader.For(exeFile);
			// Each team index 0–17 gets its horsepower with a separate read.
			for (var teamIndex = 0; teamIndex < ArgEditorConstants.TeamCountSupported; ++teamIndex)
			{
				viewModel.Teams[teamIndex].Horsepower = teamHorsepower.ReadTeamHorsepower(teamIndex);
			}
		}

		private static void UpdateDriverNumbers(MainViewModel viewModel, GpExeFile exeFile)
		{
			var reader = DriverNumberReader.For(exeFile);

			var driverNumbers = reader.ReadDriverNumbers();

			// The file's numbers are read by slot 0–35 and assigned to viewModel.Drivers in that
			// order, so the view-model order decides which driver gets which slot.
			for (var driverIndex = 0; driverIndex < ArgEditorConstants.DriverCountSupported; ++driverIndex)
			{
				viewModel.Drivers[driverIndex].Number = driverNumbers[Convert.ToByte(driverIndex)];
			}
		}

		private static void UpdateGripLevels(MainViewModel viewModel, GpExeFile exeFile)
		{
			var gripLevelReader = DriverPerformanceReader.For(exeFile);

			var raceGripLevel = gripLevelReader.ReadRacePerformanceLevels();
			var qualifyingGripLevel = gripLevelReader.ReadQualifyingPerformanceLevels();

			// Each driver takes its grip by its current number, so two drivers sharing a number
			// get the same values.
			foreach (var driver in viewModel.Drivers)
			{
				driver.RaceGripLevel = raceGripLevel.GetByDriverNumber(driver.Number);
				driver.QualifyingGripLevel = qualifyingGripLevel.GetByDriverNumber(driver.Number);
			}
		}

		/// <summary>
		/// A placeholder takes the values for any number no driver holds and is then dropped,
		/// because it is never added to the driver list.
		/// </summary>
		private static DriverViewModel GetDriverWithNumber(IList<DriverViewModel> drivers, byte number)
		{
			var driver = drivers.SingleOrDefault(d => d.Number == number);
			if (driver == null)
				driver = new DriverViewModel(number, "", 0, 0);
			return driver;
		}

		private void UpdateHelmetColors(MainViewModel viewModel, GpExeFile exeFile)
		{
			var helmetList = HelmetColorReader.For(exeFile).ReadHelmetColors();

			// Helmet colours for numbers 1–40 that no driver holds land on throwaway placeholders,
			// so only drivers whose numbers are in that range receive colours.
			for (byte driverNumber = 1; driverNumber <= ArgEditorConstants.DriverNumberMax; ++driverNumber)
			{
				var helmet = helmetList.GetByDriverNumber(driverNumber);
				var vmHelmet = GetDriverWithNumber(viewModel.Drivers, driverNumber).Helmet;

				vmHelmet.VisorColorIndex = helmet.Visor;
				vmHelmet.VisorSurroundColorIndex = helmet.VisorSurround;
				vmHelmet.Stripe1ColorIndex = helmet.Stripes[0];
				vmHelmet.Stripe2ColorIndex = helmet.Stripes[1];
				vmHelmet.Stripe3ColorIndex = helmet.Stripes[2];
				vmHelmet.Stripe4ColorIndex = helmet.Stripes[3];
				vmHelmet.Stripe5ColorIndex = helmet.Stripes[4];
				vmHelmet.Stripe6ColorIndex = helmet.Stripes[5];
				vmHelmet.Stripe7ColorIndex = helmet.Stripes[6];
				vmHelmet.Stripe8ColorIndex = helmet.Stripes[7];
				vmHelmet.Stripe9ColorIndex = helmet.Stripes[8];
				vmHelmet.Stripe10ColorIndex = helmet.Stripes[9];
				vmHelmet.Stripe11ColorIndex = helmet.Stripes[10];
				vmHelmet.Stripe12ColorIndex = helmet.Stripes[11];
				vmHelmet.Stripe13ColorIndex = helmet.Stripes[12];
			}
		}

		private static void UpdatePlayerHorsepower(MainViewModel viewModel, GpExeFile exeFile)
		{
			var reader = PlayerHorsepowerReader.For(exeFile);
			viewModel.PlayerHorsepower = reader.ReadPlayerHorsepower();
		}

		private static void UpdateGeneralGripLevel(MainViewModel viewModel, GpExeFile exeFile)
		{
			var reader = DriverPerformanceReader.For(exeFile);
			// Unlike the write path, there is no 1–100 check here; whatever level the file holds
			// is shown.
			viewModel.GeneralGripLevel = reader.ReadGeneralGripLevel();
		}

		private static void UpdateWeatherSettings(MainViewModel viewModel, GpExeFile exeFile)
		{
			var reader = WetWeatherSettingsReader.For(exeFile);

			var settings = reader.ReadSettings();

			// The file's value is shown as read; the 0–100 clamp happens only when writing.
			viewModel.ChanceOfRainPercent = settings.ChanceOfRain;
			viewModel.RainAtFirstTrack = settings.RainAtFirstTrack;
		}

		private static void UpdatePointsSystem(MainViewModel viewModel, GpExeFile exeFile)
		{
			var reader = PointsSystemReader.For(exeFile);

			var data = reader.Read();

			// The mapper copies into the existing PointsSystem object rather than replacing it.
			Mapper.MapDataPointsSystemToViewModel(data, viewModel.PointsSystem);
		}

		private static void UpdateDamageSettings(MainViewModel viewModel, GpExeFile exeFile)
		{
			var reader = DamageSettingsReader.For(exeFile);

			var data = reader.Read();

			var viewModelData = viewModel.DamageSettings;

			// The yellow-flag and removal delays are renamed here, matching the write path in
			// reverse.
			viewModelData.RetireAfterHittingWall = data.RetireAfterHittingWall;
			viewModelData.RetireAfterHittingOtherCar = data.RetireAfterHittingOtherCar;
			viewModelData.DamageAfterHittingWall = data.DamageAfterHittingWall;
			viewModelData.DamageAfterHittingOtherCar = data.DamageAfterHittingOtherCar;
			viewModelData.YellowFlagsAfterSeconds = data.YellowFlagsForStationaryCarsAfterSeconds;
			viewModelData.RemoveCarsAfterSeconds = data.RetiredCarsRemovedAfterSeconds;
		}
	}
}

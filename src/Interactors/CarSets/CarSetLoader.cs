/*
 * Reads a car-set JSON file and copies it into the main view model, mapping drivers, then teams,
 * then the points system. The file is deserialized into the CarSetFile type of the persistence
 * layer.
 */
using System.IO;
using ArgEditor.Mappers;
using ArgEditor.Features.Main;
using Newtonsoft.Json;

namespace ArgEditor.Interactors.CarSets
{
    public class CarSetLoader
    {
        public void Load(MainViewModel viewModel, string path)
        {
            var json = File.ReadAllText(path);
            var carSetFile = JsonConvert.DeserializeObject<Features.Persistence.Common.CarSets.CarSetFile>(json);

            // Exactly DriverCountSupported drivers are mapped by index, so the file must contain
            // at least that many entries; any extra entries are ignored.
            for (var i = 0; i < ArgEditorConstants.DriverCountSupported; i++)
            {
                var carSetDriver = carSetFile.Drivers[i];
                var driverViewModel = viewModel.Drivers[i];

                Mapper.MapCarSetDriverToDriverViewModel(carSetDriver, driverViewModel);
                Mapper.MapCarSetHelmetToHelmetViewModel(carSetDriver.HelmetColors, driverViewModel.Helmet);
                Mapper.MapMenuImageToMenuImageViewModel(carSetDriver.MenuImage, driverViewModel.MenuImage);
            }

            // Teams follow the same rule with TeamCountSupported; for each team the basic data,
            // car colours and pit crew colours are mapped in turn.
            for (var i = 0; i < ArgEditorConstants.TeamCountSupported; i++)
            {
                var carSetTeam = carSetFile.Teams[i];
                var teamViewModel = viewModel.Teams[i];

                Mapper.MapCarSetTeamToTeamViewModel(carSetTeam, teamViewModel);
                Mapper.MapCarSetCarColorsToCarEditingViewModel(carSetTeam.CarColors, teamViewModel.Car);
                Mapper.MapCarSetPitCrewColorsToPitCrewViewModel(carSetTeam.PitCrewColors, teamViewModel.PitCrew);
            }

            // Version 1 files have no points system, so the view model gets the SetFrom1991To2002
            // preset instead; version 2 and later map the stored values.
            if (carSetFile.FileVersion > 1)
            {
                Mapper.MapCarSetPointsSystemToViewModel(carSetFile.PointsSystem, viewModel.PointsSystem);
            }
            else
            {
                viewModel.PointsSystem.SetFrom1991To2002();
            }
        }
    }
}

/*
 * Builds a CarSetFile from the main view model and writes it as indented JSON. The file holds up
 * to 18 teams with car and pit crew colours, up to 36 drivers with helmet colours, and the points
 * system.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ArgEditor.Mappers;
using ArgEditor.ViewModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace ArgEditor.Interactors.CarSets
{
    public class CarSetSaver
    {
        public void Save(MainViewModel viewModel, string path)
        {
            var carSetFile = new CarSetFile();

            // Take limits the count without failing, so fewer teams in the view model simply give
            // fewer entries in the file; drivers are handled the same way.
            foreach (var teamViewModel in viewModel.Teams.Take(18))
            {
                var team = Mapper.MapCarSetTeam(teamViewModel);
                team.CarColors = Mapper.MapCarSetCarColors(teamViewModel.Car);
                team.PitCrewColors = Mapper.MapCarSetPitCrewColors(teamViewModel.PitCrew);

                carSetFile.Teams.Add(team);
            }

            foreach (var driverViewModel in viewModel.Drivers.Take(36))
            {
                var driver = Mapper.MapCarSetDriver(driverViewModel);
                driver.HelmetColors = Mapper.MapCarSetHelmetColors(driverViewModel.Helmet);

                carSetFile.Drivers.Add(driver);
            }

            // The points system is copied into the instance that the CarSetFile constructor
            // created rather than replacing it.
            Mapper.MapPointsSystemViewModelToCarSet(viewModel.PointsSystem, carSetFile.PointsSystem);


            // inspired by http://stackoverflow.com/a/25180864/
            var jsonSerializerSettings = new JsonSerializerSettings
            {
                ContractResolver = new WritablePropertiesOnlyResolver(),
                Formatting = Formatting.Indented
            };

            // The custom resolver drops every property that cannot be set, so properties that can
            // only be read never reach the file.
            var json = JsonConvert.SerializeObject(carSetFile, jsonSerializerSettings);

            // WriteAllText creates the file or overwrites an existing one at that path.
            File.WriteAllText(path, json);
        }

        /// <summary>
        /// Keeps only the properties that Json.NET marks as writable, such as those with a usable
        /// setter, so getter-only properties are left out of the output.
        /// </summary>
        private class WritablePropertiesOnlyResolver : DefaultContractResolver
        {
            protected override IList<JsonProperty> CreateProperties(Type type, MemberSerialization memberSerialization)
            {
                return base.CreateProperties(type, memberSerialization).Where(p => p.Writable).ToList();
            }
        }
    }
}

/*
 * Converts the main view model into a CarSetFile and writes it as indented JSON to a path. Save
 * maps teams, then drivers, then the points table, each through Mapper. It then serializes the
 * result with a resolver that skips properties lacking a setter.
 */
using ArgEditor.Features.Main;
using ArgEditor.Features.Persistence.Common.CarSets;
using ArgEditor.Mappers;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System.IO;
using System.Linq;

namespace ArgEditor.Features.Persistence.SaveCarSet
{
    public class CarSetSaver
    {
        public void Save(MainViewModel viewModel, string path)
        {
            var carSet = new CarSetFile();

            // Take caps the output at the supported team count: extra teams are dropped, and with
            // fewer teams all of them are written.
            foreach (var teamViewModel in viewModel.Teams.Take(ArgEditorConstants.TeamCountSupported))
            {
                var carSetTeam = Mapper.MapCarSetTeam(teamViewModel);
                carSetTeam.CarColors = Mapper.MapCarSetCarColors(teamViewModel.Car);
                carSetTeam.PitCrewColors = Mapper.MapCarSetPitCrewColors(teamViewModel.PitCrew);

                carSet.Teams.Add(carSetTeam);
            }

            foreach (var driverViewModel in viewModel.Drivers.Take(ArgEditorConstants.DriverCountSupported))
            {
                var carSetDriver = Mapper.MapCarSetDriver(driverViewModel);
                carSetDriver.HelmetColors = Mapper.MapCarSetHelmetColors(driverViewModel.Helmet);
                carSetDriver.MenuImage = Mapper.MapMenuImage(driverViewModel.MenuImage);

                carSet.Drivers.Add(carSetDriver);
            }

            // Writes into the PointsSystem instance that the CarSetFile constructor created, so no
            // new object is assigned here.
            Mapper.MapPointsSystemViewModelToCarSet(viewModel.PointsSystem, carSet.PointsSystem);

            var jsonSerializerSettings = new JsonSerializerSettings
            {
                ContractResolver = new WritablePropertiesOnlyResolver(),
                Formatting = Formatting.Indented
            };

            var serializedCarSet = JsonConvert.SerializeObject(carSet, jsonSerializerSettings);

            // WriteAllText creates the file or overwrites an existing one, and any IO exception
            // propagates to the caller.
            File.WriteAllText(path, serializedCarSet);
        }

        private class WritablePropertiesOnlyResolver : DefaultContractResolver
        {
            /// <summary>
            /// Keeps only properties Json.NET can set when reading back, so a getter-only property
            /// is left out of the file.
            /// </summary>
            protected override System.Collections.Generic.IList<JsonProperty> CreateProperties(
                System.Type type, MemberSerialization memberSerialization)
            {
                return
                    base.CreateProperties(type, memberSerialization)
                        .Where(p => p.Writable)
                        .ToList();
            }
        }
    }
}

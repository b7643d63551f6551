/*
 * Copies values between the editor's view models, the car set file classes (.arged JSON and the
 * legacy .1ed car set), and the game-data entities. Every Map method that takes a target fills
 * that existing object rather than replacing it, so bindings to it stay live.
 */
using System;
using System.Linq;
using ArgData.Entities;
using ArgEditor.Features.CarSet;
using ArgEditor.Features.CarSet.CarColors;
using ArgEditor.Features.CarSet.HelmetColors;
using ArgEditor.Features.CarSet.MenuImages;
using ArgEditor.Features.CarSet.PitCrew;
using ArgEditor.Features.CarSet.PointsSystem;
using ArgEditor.Features.CarSetupEditing;
using ArgEditor.Features.Main;
using ArgEditor.Features.Persistence.Common.CarSets;
using ArgEditor.Features.Persistence.Common.LegacyCarSets;
using PointsSystem = ArgData.Entities.PointsSystem;

namespace ArgEditor.Mappers
{
    /// <summary>
    /// Every method copies value by value under explicit names. A new colour part, helmet stripe or
    /// setup value must be added to each matching pair of methods here, or that value keeps its old
    /// or default value when data passes through.
    /// </summary>
    public static class Mapper
    {
        /// <summary>
        /// The place suffixes for 1st to 26th. The points methods build property names as
        /// "PointsFor" plus a suffix and use reflection, so PointsSystemViewModel and
        /// CarSetPointsSystem each need a property for all 26. A missing one makes GetProperty
        /// return null, and the next call throws NullReferenceException.
        /// </summary>
        private static readonly string[] Places =
        {
            "1st", "2nd", "3rd", "4th", "5th", "6th", "7th", "8th", "9th", "10th", "11th", "12th", "13th", "14th", "15th", "16th", "17th", "18th", "19th", "20th", "21st", "22nd", "23rd", "24th", "25th", "26th"
        };

        #region View model to view model

        /// <summary>
        /// Copies the 13 car colour indices onto the existing target, leaving every other property
        /// of it as it was.
        /// </summary>
        public static void MapCarEditingViewModel(CarEditingViewModel source, CarEditingViewModel target)
        {
            target.CockpitFrontColorIndex = source.CockpitFrontColorIndex;
            target.CockpitSideColorIndex = source.CockpitSideColorIndex;
            target.EngineCoverColorIndex = source.EngineCoverColorIndex;
            target.EngineCoverRearColorIndex = source.EngineCoverRearColorIndex;
            target.EngineCoverSideColorIndex = source.EngineCoverSideColorIndex;
            target.FrontAndRearWingColorIndex = source.FrontAndRearWingColorIndex;
            target.FrontWingEndplateColorIndex = source.FrontWingEndplateColorIndex;
            target.NoseAngleColorIndex = source.NoseAngleColorIndex;
            target.NoseSideColorIndex = source.NoseSideColorIndex;
            target.NoseTopColorIndex = source.NoseTopColorIndex;
            target.RearWingSideColorIndex = source.RearWingSideColorIndex;
            target.SidepodTopColorIndex = source.SidepodTopColorIndex;
            target.SidepodColorIndex = source.SidepodColorIndex;
        }

        /// <summary>
        /// Copies the visor, the visor surround and the 13 stripe colours, 15 indices in all, onto
        /// the existing target.
        /// </summary>
        public static void MapHelmetViewModel(HelmetViewModel source, HelmetViewModel target)
        {
            target.VisorColorIndex = source.VisorColorIndex;
            target.VisorSurroundColorIndex = source.VisorSurroundColorIndex;
            target.Stripe1ColorIndex = source.Stripe1ColorIndex;
            target.Stripe2ColorIndex = source.Stripe2ColorIndex;
            target.Stripe3ColorIndex = source.Stripe3ColorIndex;
            target.Stripe4ColorIndex = source.Stripe4ColorIndex;
            target.Stripe5ColorIndex = source.Stripe5ColorIndex;
            target.Stripe6ColorIndex = source.Stripe6ColorIndex;
            target.Stripe7ColorIndex = source.Stripe7ColorIndex;
            target.Stripe8ColorIndex = source.Stripe8ColorIndex;
            target.Stripe9ColorIndex = source.Stripe9ColorIndex;
            target.Stripe10ColorIndex = source.Stripe10ColorIndex;
            target.Stripe11ColorIndex = source.Stripe11ColorIndex;
            target.Stripe12ColorIndex = source.Stripe12ColorIndex;
            target.Stripe13ColorIndex = source.Stripe13ColorIndex;
        }

        /// <summary>
        /// Copies the 10 setup values onto the existing target: both wings, brake balance, six gear
        /// ratios and the tyre compound.
        /// </summary>
        public static void MapCarSetupViewModel(SetupViewModel source, SetupViewModel target)
        {
            target.FrontWing = source.FrontWing;
            target.RearWing = source.RearWing;
            target.BrakeBalance = source.BrakeBalance;
            target.GearRatio1 = source.GearRatio1;
            target.GearRatio2 = source.GearRatio2;
            target.GearRatio3 = source.GearRatio3;
            target.GearRatio4 = source.GearRatio4;
            target.GearRatio5 = source.GearRatio5;
            target.GearRatio6 = source.GearRatio6;
            target.TyreCompound = source.TyreCompound;
        }

        #endregion

        #region View model to car set file

        /// <summary>
        /// Only the name, engine and horsepower go into the team record. Colours, pit crew and
        /// drivers are mapped by their own methods.
        /// </summary>
        public static CarSetTeam MapCarSetTeam(TeamViewModel team)
        {
            return new CarSetTeam { Name = team.Name, Engine = team.Engine, Horsepower = team.Horsepower };
        }

        public static CarSetCarColors MapCarSetCarColors(CarEditingViewModel car)
        {
            return new CarSetCarColors
            {
                CockpitFront = car.CockpitFrontColorIndex,
                CockpitSide = car.CockpitSideColorIndex,
                EngineCover = car.EngineCoverColorIndex,
                EngineCoverRear = car.EngineCoverRearColorIndex,
                EngineCoverSide = car.EngineCoverSideColorIndex,
                FrontAndRearWing = car.FrontAndRearWingColorIndex,
                FrontWingEndplate = car.FrontWingEndplateColorIndex,
                NoseAngle = car.NoseAngleColorIndex,
                NoseSide = car.NoseSideColorIndex,
                NoseTop = car.NoseTopColorIndex,
                RearWingSide = car.RearWingSideColorIndex,
                SidepodTop = car.SidepodTopColorIndex,
                Sidepod = car.SidepodColorIndex,
            };
        }

        public static CarSetPitCrewColors MapCarSetPitCrewColors(PitCrewViewModel pitCrew)
        {
            return new CarSetPitCrewColors
            {
                ShirtPrimary = pitCrew.ShirtPrimaryColorIndex,
                ShirtSecondary = pitCrew.ShirtSecondaryColorIndex,
                PantsPrimary = pitCrew.PantsPrimaryColorIndex,
                PantsSecondary = pitCrew.PantsSecondaryColorIndex,
                Socks = pitCrew.SocksColorIndex,
            };
        }

        /// <summary>
        /// Number, name and both grip levels are copied as they are, with no check on range or
        /// uniqueness.
        /// </summary>
        public static CarSetDriver MapCarSetDriver(DriverViewModel driver)
        {
            return new CarSetDriver
            {
                Number = driver.Number,
                Name = driver.Name,
                RaceGripLevel = driver.RaceGripLevel,
                QualifyingGripLevel = driver.QualifyingGripLevel
            };
        }

        public static CarSetHelmetColors MapCarSetHelmetColors(HelmetViewModel helmet)
        {
            return new CarSetHelmetColors
            {
                Visor = helmet.VisorColorIndex,
                VisorSurround = helmet.VisorSurroundColorIndex,
                Stripe1 = helmet.Stripe1ColorIndex,
                Stripe2 = helmet.Stripe2ColorIndex,
                Stripe3 = helmet.Stripe3ColorIndex,
                Stripe4 = helmet.Stripe4ColorIndex,
                Stripe5 = helmet.Stripe5ColorIndex,
                Stripe6 = helmet.Stripe6ColorIndex,
                Stripe7 = helmet.Stripe7ColorIndex,
                Stripe8 = helmet.Stripe8ColorIndex,
                Stripe9 = helmet.Stripe9ColorIndex,
                Stripe10 = helmet.Stripe10ColorIndex,
                Stripe11 = helmet.Stripe11ColorIndex,
                Stripe12 = helmet.Stripe12ColorIndex,
                Stripe13 = helmet.Stripe13ColorIndex,
            };
        }

        /// <summary>
        /// The portrait's palette indices as Base64 text; null when it has none.
        /// </summary>
        public static string MapMenuImage(MenuImageViewModel menuImage)
        {
            // Each byte of PixelData is kept exactly. For example, bytes {1, 2, 3} become "AQID",
            // and MapMenuImageToMenuImageViewModel decodes the text back to the same bytes.
            return menuImage.PixelData == null ? null : Convert.ToBase64String(menuImage.PixelData);
        }

        /// <summary>
        /// For each of the 26 places, reads PointsForNth from the view model and writes it to the
        /// property of the same name on the car set. The two properties must share a type, or
        /// PropertyInfo.SetValue throws ArgumentException.
        /// </summary>
        public static void MapPointsSystemViewModelToCarSet(PointsSystemViewModel source, CarSetPointsSystem target)
        {
            foreach (var place in Places)
            {
                var name = "PointsFor" + place;
                typeof(CarSetPointsSystem).GetProperty(name).SetValue(target, typeof(PointsSystemViewModel).GetProperty(name).GetValue(source));
            }
        }

        #endregion

        #region Car set file to view model

        /// <summary>
        /// A null name or engine becomes an empty string, so this path never puts null into the
        /// view model. Horsepower is copied unchanged.
        /// </summary>
        public static void MapCarSetTeamToTeamViewModel(CarSetTeam source, TeamViewModel target)
        {
            target.Name = source.Name ?? string.Empty;
            target.Engine = source.Engine ?? string.Empty;
            target.Horsepower = source.Horsepower;
        }

        public static void MapCarSetCarColorsToCarEditingViewModel(CarSetCarColors source, CarEditingViewModel target)
        {
            target.CockpitFrontColorIndex = source.CockpitFront;
            target.CockpitSideColorIndex = source.CockpitSide;
            target.EngineCoverColorIndex = source.EngineCover;
            target.EngineCoverRearColorIndex = source.EngineCoverRear;
            target.EngineCoverSideColorIndex = source.EngineCoverSide;
            target.FrontAndRearWingColorIndex = source.FrontAndRearWing;
            target.FrontWingEndplateColorIndex = source.FrontWingEndplate;
            target.NoseAngleColorIndex = source.NoseAngle;
            target.NoseSideColorIndex = source.NoseSide;
            target.NoseTopColorIndex = source.NoseTop;
            target.RearWingSideColorIndex = source.RearWingSide;
            target.SidepodTopColorIndex = source.SidepodTop;
            target.SidepodColorIndex = source.Sidepod;
        }

        public static void MapCarSetPitCrewColorsToPitCrewViewModel(CarSetPitCrewColors source, PitCrewViewModel target)
        {
            target.ShirtPrimaryColorIndex = source.ShirtPrimary;
            target.ShirtSecondaryColorIndex = source.ShirtSecondary;
            target.PantsPrimaryColorIndex = source.PantsPrimary;
            target.PantsSecondaryColorIndex = source.PantsSecondary;
            target.SocksColorIndex = source.Socks;
        }

        /// <summary>
        /// Only the name gets the null-to-empty treatment. The number is copied as it is, so two
        /// drivers given the same number in a file both keep it.
        /// </summary>
        public static void MapCarSetDriverToDriverViewModel(CarSetDriver source, DriverViewModel target)
        {
            target.Number = source.Number;
            target.Name = source.Name ?? string.Empty;
            target.RaceGripLevel = source.RaceGripLevel;
            target.QualifyingGripLevel = source.QualifyingGripLevel;
        }

        public static void MapCarSetHelmetToHelmetViewModel(CarSetHelmetColors source, HelmetViewModel target)
        {
            target.VisorColorIndex = source.Visor;
            target.VisorSurroundColorIndex = source.VisorSurround;
            target.Stripe1ColorIndex = source.Stripe1;
            target.Stripe2ColorIndex = source.Stripe2;
            target.Stripe3ColorIndex = source.Stripe3;
            target.Stripe4ColorIndex = source.Stripe4;
            target.Stripe5ColorIndex = source.Stripe5;
            target.Stripe6ColorIndex = source.Stripe6;
            target.Stripe7ColorIndex = source.Stripe7;
            target.Stripe8ColorIndex = source.Stripe8;
            target.Stripe9ColorIndex = source.Stripe9;
            target.Stripe10ColorIndex = source.Stripe10;
            target.Stripe11ColorIndex = source.Stripe11;
            target.Stripe12ColorIndex = source.Stripe12;
            target.Stripe13ColorIndex = source.Stripe13;
        }

        /// <summary>
        /// A car set without a portrait for the driver (older files) gives the empty portrait.
        /// </summary>
        public static void MapMenuImageToMenuImageViewModel(string source, MenuImageViewModel target)
        {
            // Null and empty text both count as having no portrait, and both give the default
            // image.
            if (string.IsNullOrEmpty(source))
            {
                target.SetDefault();
                return;
            }

            // Text that is not valid Base64 makes Convert.FromBase64String throw FormatException.
            // Nothing here catches it, so it reaches the caller.
            target.SetFromPixelData(Convert.FromBase64String(source));
        }

        /// <summary>
        /// The reverse of MapPointsSystemViewModelToCarSet: the same 26 names, with the same rules
        /// on matching properties and types.
        /// </summary>
        public static void MapCarSetPointsSystemToViewModel(CarSetPointsSystem source, PointsSystemViewModel target)
        {
            foreach (var place in Places)
            {
                var name = "PointsFor" + place;
                typeof(PointsSystemViewModel).GetProperty(name).SetValue(target, typeof(CarSetPointsSystem).GetProperty(name).GetValue(source));
            }
        }

        #endregion

        #region Game data and view models

        /// <summary>
        /// Fills the existing editing view model from a game-data Car, one colour index per part.
        /// </summary>
        public static void MapDataCarToViewModelCar(Car source, CarEditingViewModel target)
        {
            target.CockpitFrontColorIndex = source.CockpitFront;
            target.CockpitSideColorIndex = source.CockpitSide;
            target.EngineCoverColorIndex = source.EngineCover;
            target.EngineCoverRearColorIndex = source.EngineCoverRear;
            target.EngineCoverSideColorIndex = source.EngineCoverSide;
            target.FrontAndRearWingColorIndex = source.FrontAndRearWing;
            target.FrontWingEndplateColorIndex = source.FrontWingEndplate;
            target.NoseAngleColorIndex = source.NoseAngle;
            target.NoseSideColorIndex = source.NoseSide;
            target.NoseTopColorIndex = source.NoseTop;
            target.RearWingSideColorIndex = source.RearWingSide;
            target.SidepodTopColorIndex = source.SidepodTop;
            target.SidepodColorIndex = source.Sidepod;
        }

        /// <summary>
        /// Returns a new Car each call, and its colours follow the same part order as
        /// MapDataCarToViewModelCar.
        /// </summary>
        public static Car MapViewModelCarToDataCar(CarEditingViewModel source)
        {
            return new Car
            {
                CockpitFront = source.CockpitFrontColorIndex,
                CockpitSide = source.CockpitSideColorIndex,
                EngineCover = source.EngineCoverColorIndex,
                EngineCoverRear = source.EngineCoverRearColorIndex,
                EngineCoverSide = source.EngineCoverSideColorIndex,
                FrontAndRearWing = source.FrontAndRearWingColorIndex,
                FrontWingEndplate = source.FrontWingEndplateColorIndex,
                NoseAngle = source.NoseAngleColorIndex,
                NoseSide = source.NoseSideColorIndex,
                NoseTop = source.NoseTopColorIndex,
                RearWingSide = source.RearWingSideColorIndex,
                SidepodTop = source.SidepodTopColorIndex,
                Sidepod = source.SidepodColorIndex,
            };
        }

        public static void MapDataPitCrewToViewModelPitCrew(PitCrew source, PitCrewViewModel target)
        {
            target.ShirtPrimaryColorIndex = source.ShirtPrimary;
            target.ShirtSecondaryColorIndex = source.ShirtSecondary;
            target.PantsPrimaryColorIndex = source.PantsPrimary;
            target.PantsSecondaryColorIndex = source.PantsSecondary;
            target.SocksColorIndex = source.Socks;
        }

        public static PitCrew MapViewModelPitCrewToDataPitCrew(PitCrewViewModel source)
        {
            return new PitCrew
            {
                ShirtPrimary = source.ShirtPrimaryColorIndex,
                ShirtSecondary = source.ShirtSecondaryColorIndex,
                PantsPrimary = source.PantsPrimaryColorIndex,
                PantsSecondary = source.PantsSecondaryColorIndex,
                Socks = source.SocksColorIndex,
            };
        }

        /// <summary>
        /// Stripes[0] to Stripes[12] map to Stripe1 to Stripe13. A Stripes collection with fewer
        /// than 13 entries throws when it is indexed.
        /// </summary>
        public static void MapDataHelmetToViewModelHelmet(Helmet source, HelmetViewModel target)
        {
            target.VisorColorIndex = source.Visor;
            target.VisorSurroundColorIndex = source.VisorSurround;
            target.Stripe1ColorIndex = source.Stripes[0];
            target.Stripe2ColorIndex = source.Stripes[1];
            target.Stripe3ColorIndex = source.Stripes[2];
            target.Stripe4ColorIndex = source.Stripes[3];
            target.Stripe5ColorIndex = source.Stripes[4];
            target.Stripe6ColorIndex = source.Stripes[5];
            target.Stripe7ColorIndex = source.Stripes[6];
            target.Stripe8ColorIndex = source.Stripes[7];
            target.Stripe9ColorIndex = source.Stripes[8];
            target.Stripe10ColorIndex = source.Stripes[9];
            target.Stripe11ColorIndex = source.Stripes[10];
            target.Stripe12ColorIndex = source.Stripes[11];
            target.Stripe13ColorIndex = source.Stripes[12];
        }

        /// <summary>
        /// Fills the Stripes collection of a new Helmet in place, so that collection must already
        /// hold at least 13 entries.
        /// </summary>
        public static Helmet MapViewModelHelmetToDataHelmet(HelmetViewModel source)
        {
            var target = new Helmet();
            target.Visor = source.VisorColorIndex;
            target.VisorSurround = source.VisorSurroundColorIndex;
            target.Stripes[0] = source.Stripe1ColorIndex;
            target.Stripes[1] = source.Stripe2ColorIndex;
            target.Stripes[2] = source.Stripe3ColorIndex;
            target.Stripes[3] = source.Stripe4ColorIndex;
            target.Stripes[4] = source.Stripe5ColorIndex;
            target.Stripes[5] = source.Stripe6ColorIndex;
            target.Stripes[6] = source.Stripe7ColorIndex;
            target.Stripes[7] = source.Stripe8ColorIndex;
            target.Stripes[8] = source.Stripe9ColorIndex;
            target.Stripes[9] = source.Stripe10ColorIndex;
            target.Stripes[10] = source.Stripe11ColorIndex;
            target.Stripes[11] = source.Stripe12ColorIndex;
            target.Stripes[12] = source.Stripe13ColorIndex;
            return target;
        }

        /// <summary>
        /// Points[i] is the score for place i+1, so Points[0] goes to PointsFor1st and Points[25]
        /// to PointsFor26th. Points must hold at least 26 entries.
        /// </summary>
        public static void MapDataPointsSystemToViewModel(PointsSystem source, PointsSystemViewModel target)
        {
            for (var i = 0; i < Places.Length; i++)
            {
                typeof(PointsSystemViewModel).GetProperty("PointsFor" + Places[i]).SetValue(target, source.Points[i]);
            }
        }

        public static void MapPointsSystemViewModelToData(PointsSystemViewModel source, PointsSystem target)
        {
            for (var i = 0; i < Places.Length; i++)
            {
                // The cast unboxes the property value, so it only works while the PointsFor
                // properties are of type byte. Any other type throws InvalidCastException.
                target.Points[i] = (byte)typeof(PointsSystemViewModel).GetProperty("PointsFor" + Places[i]).GetValue(source);
            }
        }

        public static void MapDataSetupToViewModel(Setup source, SetupViewModel target)
        {
            target.FrontWing = source.FrontWing;
            target.RearWing = source.RearWing;
            target.BrakeBalance = source.BrakeBalance;
            target.GearRatio1 = source.GearRatio1;
            target.GearRatio2 = source.GearRatio2;
            target.GearRatio3 = source.GearRatio3;
            target.GearRatio4 = source.GearRatio4;
            target.GearRatio5 = source.GearRatio5;
            target.GearRatio6 = source.GearRatio6;
            target.TyreCompound = source.TyreCompound;
        }

        /// <summary>
        /// Returns a new Setup holding the same 10 values that MapDataSetupToViewModel reads.
        /// </summary>
        public static Setup MapViewModelSetupToData(SetupViewModel source)
        {
            return new Setup
            {
                FrontWing = source.FrontWing,
                RearWing = source.RearWing,
                BrakeBalance = source.BrakeBalance,
                GearRatio1 = source.GearRatio1,
                GearRatio2 = source.GearRatio2,
                GearRatio3 = source.GearRatio3,
                GearRatio4 = source.GearRatio4,
                GearRatio5 = source.GearRatio5,
                GearRatio6 = source.GearRatio6,
                TyreCompound = source.TyreCompound,
            };
        }

        #endregion

        #region Legacy car set

        /// <summary>
        /// Convert.ToByte throws OverflowException for a value outside 0 to 255, such as a
        /// performance of 300. Unlike the .arged driver mapper, a null name is copied through as
        /// null.
        /// </summary>
        public static void MapLegacyDriverToViewModelDriver(LegacyDriver source, DriverViewModel target)
        {
            target.Number = Convert.ToByte(source.Number);
            target.Name = source.Name;
            target.RaceGripLevel = Convert.ToByte(source.RacePerformance);
            target.QualifyingGripLevel = Convert.ToByte(source.QualifyingPerformance);
        }

        /// <summary>
        /// Teams are numbered from 1 in team order; drivers are listed by number, 1 to 40, each
        /// taken from the driver that holds the number (an unused number gets an empty entry).
        /// </summary>
        public static LegacyCarSet LegacyCarSetFromMainViewModel(MainViewModel viewModel)
        {
            var legacyCarSet = new LegacyCarSet();

            foreach (var team in viewModel.Teams)
            {
                // Index is 1-based, so the team at index 0 is written as 1. Car and pit crew
                // colours go out as the byte form of the game-data objects built by the mappers
                // above.
                legacyCarSet.Teams.Add(new LegacyTeam
                {
                    Index = team.Index + 1,
                    Name = team.Name,
                    Engine = team.Engine,
                    Horsepower = team.Horsepower,
                    Driver1Number = team.Drivers[0].Number,
                    Driver2Number = team.Drivers[1].Number,
                    CarColors = MapViewModelCarToDataCar(team.Car).ToBytes(),
                    PitCrewColors = MapViewModelPitCrewToDataPitCrew(team.PitCrew).ToBytes()
                });
            }

            // The loop walks driver numbers rather than drivers, so the output is ordered by
            // number. A driver whose number lies outside the range is left out, and when two
            // drivers share a number only the first in Drivers is written.
            for (var number = ArgEditorConstants.DriverNumberMin; number <= ArgEditorConstants.DriverNumberMax; number++)
            {
                var driver = viewModel.Drivers.FirstOrDefault(d => d.Number == number);
                // A number that no driver holds still gets an entry, with an empty name, zero
                // performance and the helmet bytes of a new Helmet.
                legacyCarSet.Drivers.Add(new LegacyDriver
                {
                    Number = number,
                    Name = driver?.Name ?? string.Empty,
                    RacePerformance = driver?.RaceGripLevel ?? 0,
                    QualifyingPerformance = driver?.QualifyingGripLevel ?? 0,
                    HelmetColors = driver == null ? new Helmet().ToBytes() : MapViewModelHelmetToDataHelmet(driver.Helmet).ToBytes()
                });
            }

            // Writes into the Settings object that the new LegacyCarSet already holds, rather than
            // replacing it.
            var settings = legacyCarSet.Settings;
            settings.GeneralGripLevel = viewModel.GeneralGripLevel;
            settings.PlayerHorsepower = viewModel.PlayerHorsepower;
            // The rain percentage is stored unchanged. LegacyCarSetSaver then writes it under
            // WetRace and the first-track flag under WetRacePhoenix.
            settings.ChanceOfRain = viewModel.ChanceOfRainPercent;
            settings.RainAtFirstTrack = viewModel.RainAtFirstTrack;
            // The damage settings map in pairs: retire on wall and on car, then damage on wall and
            // on car. The saver writes these four as Damage1 to Damage4.
            settings.RetireHitWall = viewModel.DamageSettings.RetireAfterHittingWall;
            settings.RetireHitCar = viewModel.DamageSettings.RetireAfterHittingOtherCar;
            settings.DamageHitWall = viewModel.DamageSettings.DamageAfterHittingWall;
            settings.DamageHitCar = viewModel.DamageSettings.DamageAfterHittingOtherCar;
            settings.YellowFlags = viewModel.DamageSettings.YellowFlagsAfterSeconds;
            settings.RemoveCars = viewModel.DamageSettings.RemoveCarsAfterSeconds;

            return legacyCarSet;
        }

        #endregion
    }
}

/*
 * Root object of the car-set JSON written by CarSetSaver, holding teams, drivers and the points
 * system.
 */
using System.Collections.Generic;

namespace ArgEditor.Interactors.CarSets
{
    public class CarSetFile
    {
        /// <summary>
        /// The lists and the points system are created here so the saver can add entries without
        /// null checks. Version 2 marks files that carry a points system, which the loader checks.
        /// </summary>
        public CarSetFile()
        {
            this.FileVersion = 2;           // Originally 1 - Introduction of PointsSystem
            this.Teams = new List<CarSetTeam>();
            this.Drivers = new List<CarSetDriver>();
            this.PointsSystem = new CarSetPointsSystem();
        }

        public int FileVersion { get; set; }

        public List<CarSetTeam> Teams { get; set; }

        public List<CarSetDriver> Drivers { get; set; }

        public CarSetPointsSystem PointsSystem { get; set; }
    }
}

/*
 * Root object serialized as the .arged JSON document.
 */
using System.Collections.Generic;

namespace ArgEditor.Features.Persistence.Common.CarSets
{
    public class CarSetFile
    {
        /// <summary>
        /// Starts each new file at version 3 with empty team and driver lists and a blank points
        /// table, so CarSetSaver can add entries and fill points without null checks.
        /// </summary>
        public CarSetFile()
        {
            FileVersion = 3;
            Teams = new List<CarSetTeam>();
            Drivers = new List<CarSetDriver>();
            PointsSystem = new CarSetPointsSystem();
        }

        public int FileVersion 
        { 
            get; 
            set; 
        }
        public List<CarSetTeam> Teams
        { 
            get; 
            set; 
        }
        public List<CarSetDriver> Drivers
        { 
            get; 
            set; 
        }
        public CarSetPointsSystem PointsSystem
        { 
            get; 
            set; 
        }
    }
}

/*
 * Container for legacy car set data. Its lists and settings are created with each instance, so
 * they start empty rather than null.
 */
using System.Collections.Generic;

namespace ArgEditor.Features.Persistence.Common.LegacyCarSets
{
    public class LegacyCarSet
    {
        public List<LegacyDriver> Drivers { get; set; } = new List<LegacyDriver>();
        public List<LegacyTeam> Teams { get; set; } = new List<LegacyTeam>();
        public LegacySettings Settings { get; set; } = new LegacySettings();
    }
}

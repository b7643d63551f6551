/*
 * Builds the default setup list for the multi-setup editor, with one race and qualifying pair per
 * circuit, filled from parallel lookup tables. SetupList walks the track indices and creates a
 * SetupPairViewModel named after each track. It then hands both of that pair's setups to
 * UpdateSetup with the same index, so race and qualifying start identical. Every table is read by
 * that shared index, so position i in each array belongs to TrackNames[i].
 */
using System.Collections.Generic;

namespace ArgEditor.Features.CarSetupEditing
{
    public static class MultiSetupSetup
    {
        /// <summary>
        /// Track order defines the index used by every table below, so reordering this array
        /// without reordering all the others pairs a track with another track's values.
        /// </summary>
        private static readonly string[] TrackNames = new string[]
        {
            "Phoenix",
            "Interlagos",
            "Imola",
            "Monaco",
            "Montreal",
            "Mexico City",
            "Magny-Cours",
            "Silverstone",
            "Hockenheim",
            "Hungaroring",
            "Spa-Francorchamps",
            "Monza",
            "Estoril",
            "Barcelona",
            "Suzuka",
            "Adelaide",
        };

        /// <summary>
        /// One value per track, written to both the front and rear wing by UpdateSetup; for
        /// example, index 8 (Hockenheim) gives 18 on both wings.
        /// </summary>
        private static readonly byte[] Wings = new byte[]
        {
            48,
            38,
            38,
            58,
            37,
            36,
            39,
            44,
            18,
            56,
            37,
            30,
            36,
            40,
            44,
            44,
        };

        /// <summary>
        /// The six GearRatios tables hold one gear each, indexed by track, so a track's gearbox is
        /// read down the column: Phoenix (index 0) gets 23, 30, 37, 43, 51, 57.
        /// </summary>
        private static readonly byte[] GearRatios1 = new byte[]
        {
            23,
            24,
            24,
            23,
            24,
            24,
            24,
            24,
            24,
            23,
            24,
            24,
            24,
            24,
            24,
            23,
        };

        private static readonly byte[] GearRatios2 = new byte[]
        {
            30,
            32,
            33,
            30,
            32,
            33,
            32,
            33,
            33,
            30,
            33,
            33,
            33,
            32,
            33,
            30,
        };

        private static readonly byte[] GearRatios3 = new byte[]
        {
            37,
            39,
            40,
            37,
            39,
            40,
            39,
            40,
            40,
            37,
            40,
            40,
            40,
            39,
            40,
            37,
        };

        private static readonly byte[] GearRatios4 = new byte[]
        {
            43,
            46,
            47,
            43,
            46,
            47,
            46,
            48,
            48,
            43,
            47,
            48,
            48,
            46,
            48,
            43,
        };

        private static readonly byte[] GearRatios5 = new byte[]
        {
            51,
            53,
            55,
            51,
            53,
            55,
            53,
            55,
            57,
            51,
            55,
            57,
            55,
            53,
            55,
            52,
        };

        private static readonly byte[] GearRatios6 = new byte[]
        {
            57,
            60,
            64,
            57,
            60,
            64,
            60,
            62,
            66,
            57,
            64,
            66,
            62,
            60,
            62,
            61,
        };

        public static List<SetupPairViewModel> SetupList()
        {
            var viewModels = new List<SetupPairViewModel>();

            // The bound 15 is written out rather than taken from an array length, so it must stay
            // one less than the number of entries in every table.
            for (int i = 0; i <= 15; i++)
            {
                var viewModel = new SetupPairViewModel(TrackNames[i]);

                UpdateSetup(viewModel.RaceSetup, i);
                UpdateSetup(viewModel.QualifyingSetup, i);

                viewModels.Add(viewModel);
            }

            return viewModels;
        }

        private static void UpdateSetup(SetupViewModel viewModel, int index)
        {
            viewModel.FrontWing = Wings[index];
            viewModel.RearWing = Wings[index];
            viewModel.GearRatio1 = GearRatios1[index];
            viewModel.GearRatio2 = GearRatios2[index];
            viewModel.GearRatio3 = GearRatios3[index];
            viewModel.GearRatio4 = GearRatios4[index];
            viewModel.GearRatio5 = GearRatios5[index];
            viewModel.GearRatio6 = GearRatios6[index];
            // Every default setup gets compound C regardless of track; only the wings and gears
            // vary between circuits.
            viewModel.TyreCompound = ArgData.Entities.SetupTyreCompound.C;
        }
    }
}

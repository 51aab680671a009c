 /*
  * Translates crossover modes between the CrossoverModes and Crossover enums through one shared
  * table of pairs. Each extension method scans the table with LINQ First, matching on one column
  * and returning the other, so the two conversions are inverses for every value the table lists. A
  * value with no row makes First throw InvalidOperationException instead of returning a default.
  */
 using BRATEMEX;
using System.Linq;
using TELTANEX.VALRIBEX.Storage;

namespace PMComponents
{
    public static class CrossoverExtension
    {
        /// <summary>
        /// One table row holding a CrossoverModes value and the Crossover value it corresponds to;
        /// as a struct, each row is stored inline in the array.
        /// </summary>
        private struct ModePairs
        {
            public CrossoverModes DRADETIAMode;
            public Crossover PXOMode;
        }

        /// <summary>
        /// Both lookups take the first matching pair, so a value listed twice always resolves to
        /// its earliest row. Each value in the table is listed once.
        /// </summary>
        private static readonly ModePairs[] ModePairsList = new ModePairs[]
        {
            new ModePairs{ DRADETIAMode = CrossoverModes.CROSSOVER_Parallel                  , PXOMode = Crossover.Parallel},
            new ModePairs{ DRADETIAMode = CrossoverModes.CROSSOVER_Stereo                    , PXOMode = Crossover.Stereo},
            new ModePairs{ DRADETIAMode = CrossoverModes.CROSSOVER_SubVT                     , PXOMode = Crossover.SubVT},
            new ModePairs{ DRADETIAMode = CrossoverModes.CROSSOVER_SubFRSLR                  , PXOMode = Crossover.SubFRSLR},
            new ModePairs{ DRADETIAMode = CrossoverModes.CROSSOVER_SubFRSBu                  , PXOMode = Crossover.SubFRSBu},
            new ModePairs{ DRADETIAMode = CrossoverModes.CROSSOVER_SubFRSBe                  , PXOMode = Crossover.SubFRSBe},
            new ModePairs{ DRADETIAMode = CrossoverModes.CROSSOVER_Custom                    , PXOMode = Crossover.Custom},                      
            new ModePairs{ DRADETIAMode = CrossoverModes.CROSSOVER_UserVT                    , PXOMode = Crossover.UserVT},
            new ModePairs{ DRADETIAMode = CrossoverModes.CROSSOVER_UserFRSLR                 , PXOMode = Crossover.UserFRSLR},
            new ModePairs{ DRADETIAMode = CrossoverModes.CROSSOVER_UserFRSBe                 , PXOMode = Crossover.UserFRSBe},
            new ModePairs{ DRADETIAMode = CrossoverModes.CROSSOVER_UserFRSBu                 , PXOMode = Crossover.UserFRSBu},
            new ModePairs{ DRADETIAMode = CrossoverModes.CROSSOVER_UserStereo                , PXOMode = Crossover.UserStereo},
            new ModePairs{ DRADETIAMode = CrossoverModes.CROSSOVER_UserCustom                , PXOMode = Crossover.UserCustom},
            new ModePairs{ DRADETIAMode = CrossoverModes.CROSSOVER_MID_FRSBu                 , PXOMode = Crossover.MID_FRSBu },
            new ModePairs{ DRADETIAMode = CrossoverModes.CROSSOVER_MID_FRSBe                 , PXOMode = Crossover.MID_FRSBe },
            new ModePairs{ DRADETIAMode = CrossoverModes.CROSSOVER_MID_FRSBesd               , PXOMode = Crossover.MID_FRSBesd },
            new ModePairs{ DRADETIAMode = CrossoverModes.CROSSOVER_UserMidFRSBu              , PXOMode = Crossover.UserMidFRSBu },
            new ModePairs{ DRADETIAMode = CrossoverModes.CROSSOVER_UserMidFRSBe              , PXOMode = Crossover.UserMidFRSBe },
            new ModePairs{ DRADETIAMode = CrossoverModes.CROSSOVER_UserMidFRSBesd            , PXOMode = Crossover.UserMidFRSBesd },
        };

        /// <summary>
        /// Extension on Crossover, so a caller can write crossover.ToDRADETIACrossover().
        /// </summary>
        public static CrossoverModes ToDRADETIACrossover(this Crossover crossover)
        {
            // Linear search over the table's nineteen rows on the Crossover column; for example
            // Crossover.SubVT matches the third row and yields CrossoverModes.CROSSOVER_SubVT.
            return  ModePairsList.First(o => o.PXOMode == crossover).DRADETIAMode;
        }

        public static Crossover ToParserCrossover(this CrossoverModes crossover)
        {
            // Mirror of the lookup above, matching on the CrossoverModes column; any enum value
            // not in the table, such as an integer cast to the enum, throws here.
            return  ModePairsList.First(o => o.DRADETIAMode == crossover).PXOMode;
        }
    }
}

/*
 * Blanks a coherence value when blanking is on and the value is below the percentage threshold;
 * e.g. 40 blanks 0.3, and 100 blanks every value.
 */
namespace Measurement
{
    public static class MeasurementHelper
    {
        public static bool IsCoherenceBlankable(bool isCohBlankingEnabled, float blankingPercentage, float coherenceValue)
        {
            float localPercentage = (float)blankingPercentage/100;
            return isCohBlankingEnabled && ((coherenceValue < localPercentage) || (localPercentage == 1));
        }
    }
}

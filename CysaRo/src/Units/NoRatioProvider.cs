/*
 * Identity ratio of 1, with settable unit text and no prefix.
 */
namespace Obsaro.Units
{
    public class NoRatioProvider : IRatioProvider
    {
        public double RatioValue => 1.0;

        public string Units { get; set; } = string.Empty;

        public string PrimaryPrefix => string.Empty;
    }
}

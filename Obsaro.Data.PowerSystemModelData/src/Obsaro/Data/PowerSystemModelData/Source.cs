using System;

namespace Obsaro.Data.PowerSystemModelData
{
    /// <summary>
    /// ******** Don't delete this class, it is a reference to the previous version for backward compatibility
    /// </summary>
    [Serializable]
    public class Source
    {
        /// <summary>
        /// Fields are public and non-readonly, so serialized member names are part of the stored
        /// format; renaming any of them breaks reading existing data.
        /// </summary>
        public String sourceName;
        public double Magnitude;
        public double angle;
        
        public Source()
        {
            // Starts from an empty name rather than null, so readers can use sourceName without a
            // null check.
            sourceName = "";
            Magnitude = 0;
            angle = 0;
        }

        public Source(String sourceName, double Magnitude, double angle)
        {
            this.sourceName = sourceName;
            this.Magnitude = Magnitude;
            this.angle = angle;
        }

    }
}

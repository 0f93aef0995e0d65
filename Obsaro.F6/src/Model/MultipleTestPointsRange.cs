using System;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Class contains details about the range of min and max for multiple test points
    /// </summary>
    public class MultipleTestPointsRange
    {
        /// <summary>
        /// Minimum value. This contains both relative value (number less than 2) and absolute value (ETAP value in deviceProperties)
        /// </summary>
        public double MinimumValue { get; set; }

        /// <summary>
        /// Maximum value. This contains both relative value (number less than 2) and absolute value (ETAP value in deviceProperties)
        /// </summary>
        public double MaximumValue { get; set; }
        /// <summary>
        /// Delta value - This is the value by which controlled characteristic will be changed at each step. 
        /// </summary>
        public double DeltaValue { get; set; }
        /// <summary>
        /// Number of steps will be calculated based on this flag. If unchecked number of points will be used to calculate the no of steps
        /// </summary>
        public Boolean IsDelta { get; set; }

        /// <summary>
        /// Stored exactly as given; nothing in this class uses it.
        /// </summary>
        public double ZAngle { get; set; }

        /// <summary>
        /// This property checks if points will be generated from min to max or max to min based on order of min and max. Min can be larger than max or smaller than max.
        /// </summary>
        public Boolean IsIncreasingOrder
        {
            get
            {    
                // Equal min and max count as decreasing order.
                return MinimumValue < MaximumValue;
            }
        }
        /// <summary>
        /// Default number of test points is set as 5. This value can range between 2 and 20.
        /// </summary>
        public long NumOfTestPoints { get; set; } = 5;
        /// <summary>
        /// Constructor to initialize the important members that we need to calculate the no of steps and number of points
        /// </summary>
        /// <param name="dMin"></param>
        /// <param name="dMax"></param>
        /// <param name="lcPoints"></param>
        /// <param name="bDelta"></param>
        /// <param name="dDelta"></param>
        /// <param name="dZAngle"></param>
        public MultipleTestPointsRange(Double dMin, Double dMax, long lcPoints, Boolean bDelta = false, Double dDelta = 0, Double dZAngle = 0)
        {
            // The number of points is stored as given; the 2 to 20 range in the comment is not
            // checked here.
            this.MinimumValue = dMin;
            this.MaximumValue = dMax;
            this.NumOfTestPoints = lcPoints;
            this.IsDelta = bDelta;
            this.DeltaValue = dDelta;
            this.ZAngle = dZAngle;
        }
    }
}

namespace Obsaro.F6.Model.Wizard
{
    /// <summary>
    /// This represents a testpoint.
    /// </summary>
    public class WizTestPoint
    {
        #region "Properties"

        /// <summary>
        /// This is the value to test.
        /// </summary>
        public double Value
        {
            get;
            set;
        }

        /// <summary>
        /// This is the operation.
        /// </summary>
        public EResultExpected Operation
        {
            get;
            set;
        }

        /// <summary>
        /// This is the expected time.
        /// </summary>
        public double ExpectedTime
        {
            get;
            set;
        }

        #endregion

        #region "Constructors"

        public WizTestPoint()
        {
        }

        #endregion
    }
}

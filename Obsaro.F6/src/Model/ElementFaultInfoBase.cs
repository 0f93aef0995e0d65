/*
 * Holds the fault settings for characteristic elements: a time variant that adds no members, and
 * impedance variants that add arc-resistance flags, local plot settings and a typed test-point
 * collection. The non-generic impedance base exposes test points as the base point type, so
 * callers can read them without knowing the concrete point type. The generic subclass supplies
 * those points from its own collection. SetContext runs down the hierarchy: each level calls its
 * base first, then passes the same formula context to the formula holders it owns.
 */
using Obsaro.F6.Model;
using Obsaro.Infrastructure;
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Definitions for characteristic elements
    /// </summary>
    public class ElementFaultInfoTime : ElementFaultInfoAdv<TimeCharacteristicElement>
    {
        #region Constructor
        #endregion // Constructor
    }

    public abstract class ElementFaultInfoImpedanceBase : ElementFaultInfoAdv<ZoneElementBase>
    {
        #region Properties

        /// <summary>
        /// The generic subclass returns its TestPoints collection here, typed as the base point
        /// type.
        /// </summary>
        public abstract System.Collections.Generic.IEnumerable<F6tTestPointImpedanceBase> BaseTestPoints { get; }

        public abstract F6tTestPointImpedanceBase GetImpedanceTestPoint(int ixPoint);

        [XmlElement("arc-resistance-plus")]
        public Obsaro.FormulaEngine.FormulaHolder<bool> IncludeSepArcResistancePlus { get; set; } = new Obsaro.FormulaEngine.FormulaHolder<bool>();

        [XmlElement("arc-resistance-minus")]
        public Obsaro.FormulaEngine.FormulaHolder<bool> IncludeSepArcResistanceMinus { get; set; } = new Obsaro.FormulaEngine.FormulaHolder<bool>();

        [XmlElement("local-plot-settings")]
        public LocalPlotSettings LocalPlotSettings { get; set; } = new LocalPlotSettings();

        #endregion // Properties

        public override void SetContext(Obsaro.FormulaEngine.FormulaContext oContext)
        {
            base.SetContext(oContext);

            // Runs after the base call, so inherited formula holders get the context before the
            // two arc-resistance flags receive it.
            Obsaro.FormulaEngine.FormulaContextSupport.SetContexts(oContext, this.IncludeSepArcResistancePlus, this.IncludeSepArcResistanceMinus);
        }
    } // class ElementFaultInfoImpedanceBase

    public abstract class ElementFaultInfoImpedance<TPoint> : ElementFaultInfoImpedanceBase where TPoint : F6tTestPointImpedanceBase
    {
        public override System.Collections.Generic.IEnumerable<F6tTestPointImpedanceBase> BaseTestPoints { get { return this.TestPoints; } }

        public override F6tTestPointImpedanceBase GetImpedanceTestPoint(int ixPoint)
        {
            // The cast only widens TPoint to its base type, which the constraint on TPoint
            // guarantees.
            return (F6tTestPointImpedanceBase)this.TestPoints[ixPoint];
        }

        #region Properties

        /// <summary>
        /// This property is left out of XML, and the protected setter means only subclasses can
        /// replace the collection.
        /// </summary>
        [XmlIgnore]
        public Obsaro.FormulaEngine.FormulaOwnerCollection<TPoint> TestPoints { get; protected set; } = new Obsaro.FormulaEngine.FormulaOwnerCollection<TPoint>();

        #endregion // Properties

        public override void SetContext(Obsaro.FormulaEngine.FormulaContext oContext)
        {
            base.SetContext(oContext);

            // The test points receive the context after the arc-resistance flags and the inherited
            // holders set up by the base call.
            Obsaro.FormulaEngine.FormulaContextSupport.SetContexts(oContext, this.TestPoints);
        }
    } // class ElementFaultInfoImpedance
}

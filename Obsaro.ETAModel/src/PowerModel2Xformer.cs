/*
 * Builds preset two-winding transformer models and copies their values into an Eta2Xformer. Create
 * fills a new PowerModel2Xformer from one of three fixed value sets chosen by e2Xfmr. CopyToETA
 * later writes each value's CurrentValue, plus the number and winding configurations, to the
 * target under a given FormulaContext.
 */
using System.Xml.Serialization;
using Obsaro.FormulaEngine;

namespace Obsaro.ETAModel
{
    public class PowerModel2Xformer : PowerModelTransformer
    {
        public PowerModel2Xformer()
            : base()
        {

        }

        /// <summary>
        /// TfrNo and Label are set for every type. An e2Xfmr value other than MI, TGF and TWO
        /// matches no case, so the returned object keeps whatever the parameterless constructor
        /// leaves in the other fields.
        /// </summary>
        static public PowerModel2Xformer Create(int iTfrNo, e2Xfmr type, string sDefaultLabel)
        {
            PowerModel2Xformer oTransformer = new PowerModel2Xformer();

            oTransformer.TfrNo = iTfrNo;

            oTransformer.Label = sDefaultLabel;

            switch (type)
            {
                // MI and TWO both use MVARating 100 with R1 equal to R0, X1 equal to X0 and all
                // four neutral fields at 0. They differ only in R (0.001 vs 0.003) and X (0.1 vs
                // 0.055).
                case e2Xfmr.MI:

                    oTransformer.MVARating.CurrentValue = 100;

                    oTransformer.PhaseShift.CurrentValue = 3;

                    // All three presets use 'Y' on both windings, PhaseShift 3 and both taps at
                    // 1.0.
                    oTransformer.PrimConfig = 'Y';

                    oTransformer.SecConfig = 'Y';

                    oTransformer.PriTapinPU.CurrentValue = 1.0;

                    oTransformer.SecTapinPU.CurrentValue = 1.0;

                    oTransformer.R1.CurrentValue = 0.001;
                    oTransformer.X1.CurrentValue = 0.1;
                    oTransformer.R0.CurrentValue = 0.001;
                    oTransformer.X0.CurrentValue = 0.1;

                    oTransformer.RnHV.CurrentValue = 0;
                    oTransformer.XnHV.CurrentValue = 0;
                    oTransformer.RnLV.CurrentValue = 0;
                    oTransformer.XnLV.CurrentValue = 0;

                    break;
                // TGF is the only preset with an MVARating of 2. It is also the only one with R0
                // and X0 above R1 and X1 (0.01 vs 0.00175, 0.2 vs 0.03496), and with RnHV and RnLV
                // set to 1000.
                case e2Xfmr.TGF:

                    oTransformer.MVARating.CurrentValue = 2;

                    oTransformer.PhaseShift.CurrentValue = 3;

                    oTransformer.PrimConfig = 'Y';

                    oTransformer.SecConfig = 'Y';

                    oTransformer.PriTapinPU.CurrentValue = 1.0;

                    oTransformer.SecTapinPU.CurrentValue = 1.0;

                    oTransformer.R1.CurrentValue = 0.00175;
                    oTransformer.X1.CurrentValue = 0.03496;
                    oTransformer.R0.CurrentValue = 0.01;
                    oTransformer.X0.CurrentValue = 0.2;

                    oTransformer.RnHV.CurrentValue = 1000;
                    oTransformer.XnHV.CurrentValue = 0;
                    oTransformer.RnLV.CurrentValue = 1000;
                    oTransformer.XnLV.CurrentValue = 0;

                    break;
                case e2Xfmr.TWO:

                    oTransformer.MVARating.CurrentValue = 100;

                    oTransformer.PhaseShift.CurrentValue = 3;

                    oTransformer.PrimConfig = 'Y';

                    oTransformer.SecConfig = 'Y';

                    oTransformer.PriTapinPU.CurrentValue = 1.0;

                    oTransformer.SecTapinPU.CurrentValue = 1.0;

                    oTransformer.R1.CurrentValue = 0.003;
                    oTransformer.X1.CurrentValue = 0.055;
                    oTransformer.R0.CurrentValue = 0.003;
                    oTransformer.X0.CurrentValue = 0.055;

                    oTransformer.RnHV.CurrentValue = 0;
                    oTransformer.XnHV.CurrentValue = 0;
                    oTransformer.RnLV.CurrentValue = 0;
                    oTransformer.XnLV.CurrentValue = 0;

                    break;
            }


            return oTransformer;
        }     

       	/// <summary>
       	/// The bus numbers are taken from cx and not from this object, so the same preset can be
       	/// placed between any two buses. The context is set before any value is copied.
       	/// </summary>
       	internal void CopyToETA(Obsaro.ETAModel.TwoBusConnection cx, Eta2Xformer oEta2Xformer, FormulaContext oContext)
        {
            this.SetContext(oContext);
			// TfrNo comes from this preset, not from cx, so placing one preset between several bus
			// pairs yields targets that share a TfrNo.
			oEta2Xformer.TfrNo = this.TfrNo;
			oEta2Xformer.PrimBusNo = cx.m_FromBus;
			oEta2Xformer.SecBusNo = cx.m_ToBus;
			oEta2Xformer.PrimConfig = this.PrimConfig;
			oEta2Xformer.SecConfig = this.SecConfig;
			// Numeric fields take CurrentValue as read after SetContext, while PrimConfig and
			// SecConfig above are plain characters assigned directly.
			oEta2Xformer.PhaseShift = this.PhaseShift.CurrentValue;
			oEta2Xformer.MVARating = this.MVARating.CurrentValue;
			oEta2Xformer.PriTapinPU = this.PriTapinPU.CurrentValue;
			oEta2Xformer.SecTapinPU = this.SecTapinPU.CurrentValue;
			oEta2Xformer.R1 = this.R1.CurrentValue;
			oEta2Xformer.X1 = this.X1.CurrentValue;
			oEta2Xformer.R0 = this.R0.CurrentValue;
			oEta2Xformer.X0 = this.X0.CurrentValue;
			oEta2Xformer.RnHV = this.RnHV.CurrentValue;
			oEta2Xformer.XnHV = this.XnHV.CurrentValue;
			oEta2Xformer.RnLV = this.RnLV.CurrentValue;
			oEta2Xformer.XnLV = this.XnLV.CurrentValue;
        }
    }
}

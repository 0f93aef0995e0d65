/*
 * Static helpers that keep formula owners attached to the right context: one gives a context to a
 * batch of owners and skips null entries, and one swaps an owner-typed field so the outgoing owner
 * is detached before the incoming one is attached.
 */
namespace Obsaro.FormulaEngine
{
    public class FormulaContextSupport
    {
        private FormulaContextSupport()
        {
        }

        #region Set context
        public static void SetContexts(FormulaContext oContext, params IFormulaOwner[] aoOwners)
        {
            foreach (IFormulaOwner oOwner in aoOwners)
            {
                if (oOwner != null)
                {
                    oOwner.SetContext(oContext);
                }
            }
        }
        #endregion

        #region Update property
        //------------------------------------------------------------------------
        public static void UpdateProperty<T>(ref T oProperty, T oValue, FormulaContext oContext) where T : IFormulaOwner
        {
            if (oProperty != null)
            {
                // Detaching first and attaching last means that passing the same object as both
                // old and new value still leaves it attached.
                oProperty.SetContext(null);
            }

            oProperty = oValue;

            if (oProperty != null)
            {
                oProperty.SetContext(oContext);
            }
        }

        //------------------------------------------------------------------------
        public static void UpdateProperty(ref IFormulaOwner oProperty, IFormulaOwner oValue, FormulaContext oContext)
        {
            UpdateProperty<IFormulaOwner>(ref oProperty, oValue, oContext);
        }
        #endregion
    }
}

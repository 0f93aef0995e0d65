/*
 * Raises a multicast delegate one subscriber at a time, so a subscriber that throws is logged and
 * shown to the user while the remaining subscribers still run; a null delegate does nothing.
 */
using System;
using CysaRo.LocalizedStrings;
using System.Windows.Forms;
using log4net;
using System.Reflection;

namespace Obsaro.Infrastructure
{
    public sealed class EventHelper
    {
        private EventHelper() {}

        //------------------------------------------------------------------------
        public static void Fire(Delegate del, params object[] args)
        {
            if (del == null)
            {
                return;
            }

            Delegate[] cDelegates = del.GetInvocationList();

            foreach (Delegate oDel in cDelegates)
            {
                try
                {
                    // DynamicInvoke wraps a handler's exception in TargetInvocationException, and
                    // an argument list that does not match also throws here, so both land in the
                    // catch.
                    oDel.DynamicInvoke(args);
                }
                catch (Exception exception)
                {
                    string sMessage = SR.EXCEPTION_IN_FIRE;
                    ILog logger = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

                    sMessage += exception.ToString();

                    logger.Error(sMessage);
                    MessageBox.Show(sMessage);
                }
            }
        }
    }
}

/*
 * Fills a relay-binding combo box from the EPsmRelayBinding enum, leaving out the bindings that
 * the simulation's PSM configuration excludes, then selects the simulation's bound relay.
 * GetOptionsToRemove supplies the exclusion list for each configuration. IsRelayBindingRemoved
 * checks the current binding against that list, so an excluded or None binding is replaced before
 * selection.
 */
using System.Windows.Forms;

using Obsaro.F6.Model;
using Obsaro.F6.Model.PSM;

namespace Obsaro.F6.UI
{
    public class PSMHelper
    {
        static public void SetupPsmRelaySelector(IPsmStateSimulation oSSimTest, ComboBox oCmbRelay)
        {
            // Without PSM input there is no configuration to filter by, so the combo box is left
            // unchanged.
            if (oSSimTest.PSMInput == null) return;

            EPsmConfiguration ePsmConfiguration = EPsmConfiguration.Undefined;
            if (oCmbRelay.Tag is EPsmConfiguration) { ePsmConfiguration = (EPsmConfiguration)oCmbRelay.Tag; }


            object[] aeRemovedRelayBindings = GetOptionsToRemove(oSSimTest);
            if (aeRemovedRelayBindings == null) { return; }

            if (ePsmConfiguration != oSSimTest.PSMInput.Configuration) {

                oCmbRelay.Tag = ePsmConfiguration;

            }


            F6Shared.Localizer.FillFromEnum(oCmbRelay, typeof(EPsmRelayBinding), aeRemovedRelayBindings);

            // A appears in no exclusion list, so it is always among the filled options and is a
            // valid fallback.
            if ((oSSimTest.BoundRelay == EPsmRelayBinding.None) || IsRelayBindingRemoved(oSSimTest.BoundRelay, aeRemovedRelayBindings))
            {
                oSSimTest.BoundRelay = EPsmRelayBinding.A;
            }

            oCmbRelay.SelectedValue = oSSimTest.BoundRelay;
        }

        static public object[] GetOptionsToRemove(IPsmStateSimulation oSSimTest)
        {
            switch (oSSimTest.PSMInput.Configuration)
            {
                case EPsmConfiguration.SingleLine:
                    // SingleLine, for example, leaves only A and B offered; each richer
                    // configuration excludes fewer bindings.
                    return new object[] { EPsmRelayBinding.None, EPsmRelayBinding.C, EPsmRelayBinding.D, EPsmRelayBinding.E };
                case EPsmConfiguration.SingleLineTap:
                    return new object[] { EPsmRelayBinding.None, EPsmRelayBinding.D, EPsmRelayBinding.E };
                case EPsmConfiguration.ParallelLine:
                    return new object[] { EPsmRelayBinding.None, EPsmRelayBinding.E };
                case EPsmConfiguration.ParallelLineTap:
                    return new object[] { EPsmRelayBinding.None };
            }

            // Any other configuration, such as Undefined, yields null, and the caller then skips
            // filling the combo box.
            return null;
        }


        static private bool IsRelayBindingRemoved(EPsmRelayBinding eBinding, object[] aeRemoved)
        {
            foreach (var eToRemove in aeRemoved)
            {
                if (eBinding == (EPsmRelayBinding) eToRemove) { return true; }
            }

            return false;
        }
    }
}

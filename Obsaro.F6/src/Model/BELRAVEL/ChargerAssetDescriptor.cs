/*
 * A charger descriptor: every battery field plus an editable charger number.
 */
using System.ComponentModel;

namespace Obsaro.F6.Model.BELRAVEL
{
    public class ChargerAssetDescriptor : BatteryAssetDescriptor
    {
        [DisplayName("Charger Number")]
        public string ChargerNumber { get; set; }
    }
}

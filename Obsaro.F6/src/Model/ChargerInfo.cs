/*
 * Holds one battery charger's text details and amperage; the constructor sets every string to
 * empty, and Clone returns a member copy.
 */
#region Using.t

using System;

#endregion

namespace Obsaro.F6.Model
{
    public class ChargerInfo : ICloneable
    {
        public string AssetID { get; set; }

        public string ChargerMake { get; set; }

        public string ChargerModel { get; set; }

        public string InSvcDateString { get; set; }

        public string ChargerNumber { get; set; }

        public int ChargerAmps { get; set; }

        public ChargerInfo()
        {
            this.AssetID = String.Empty;
            this.ChargerMake = String.Empty;
            this.ChargerModel = String.Empty;
            this.InSvcDateString = String.Empty;
            this.ChargerNumber = String.Empty;
        }
        public object Clone()
        {
            // Every member is a string or an int, so the member copy can be changed without
            // affecting the original.
            return this.MemberwiseClone();
        }
    }
}

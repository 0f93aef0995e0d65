/*
 * Exposes the fields of a relay nameplate as string and DateTime properties over a key-value
 * Nameplate, and fills a Nameplate from an older OBS_RelayNameplate. Most properties pass a fixed
 * key straight to GetValue or SetValue; the date properties parse or format the same stored text,
 * so InServiceDate_string, InServiceDate_utc and the raw InServiceDate key all share one value.
 * ConvertOldNameplateToNew writes the keys the properties read and then appends the old object's
 * custom items, so a converted Nameplate can be read back through this adapter.
 */
using System;

namespace Obsaro.F6.Model
{
    public class RelayNameplateAdapter
    {
        /// <summary>
        /// The only state; every property reads and writes through it, and a null Nameplate fails
        /// at the first access since the constructor does not check it.
        /// </summary>
        private readonly Nameplate m_oNameplate;
        public RelayNameplateAdapter(Nameplate oNameplate)
        {
            m_oNameplate = oNameplate;
        }
        #region Old Nameplate Values
        public string ApparatusType
        {
            get { return m_oNameplate.GetValue("ApparatusType"); }
            set { m_oNameplate.SetValue("ApparatusType", value); }
        }
        public string AssetCode
        {
            get { return m_oNameplate.GetValue("AssetCode"); }
            set { m_oNameplate.SetValue("AssetCode", value); }
        }
        public string Company
        {
            get { return m_oNameplate.GetValue("Company"); }
            set { m_oNameplate.SetValue("Company", value); }
        }
        public string Description
        {
            get { return m_oNameplate.GetValue("Description"); }
            set { m_oNameplate.SetValue("Description", value); }
        }
        public string Division
        {
            get { return m_oNameplate.GetValue("Division"); }
            set { m_oNameplate.SetValue("Division", value); }
        }
        public string FirmwareDate
        {
            get { return m_oNameplate.GetValue("FirmwareDate"); }
            set { m_oNameplate.SetValue("FirmwareDate", value); }
        }
        public string FirmwareVersion
        {
            get { return m_oNameplate.GetValue("FirmwareVersion"); }
            set { m_oNameplate.SetValue("FirmwareVersion", value); }
        }
        public string Circuit
        {
            get { return m_oNameplate.GetValue("Circuit"); }
            set { m_oNameplate.SetValue("Circuit", value); }
        }
        /// <summary>
        /// Function uses the DeviceFunction key, as Manufacturer and ModelNumber use DeviceMfr and
        /// DeviceModel; the converter writes the same keys, so renaming one side breaks the other.
        /// </summary>
        public string Function
        {
            get { return m_oNameplate.GetValue("DeviceFunction"); }
            set { m_oNameplate.SetValue("DeviceFunction", value); }
        }
        public string Location
        {
            get { return m_oNameplate.GetValue("Location"); }
            set { m_oNameplate.SetValue("Location", value); }
        }
        public string Manufacturer
        {
            get { return m_oNameplate.GetValue("DeviceMfr"); }
            set { m_oNameplate.SetValue("DeviceMfr", value); }
        }
        public string ModelNumber
        {
            get { return m_oNameplate.GetValue("DeviceModel"); }
            set { m_oNameplate.SetValue("DeviceModel", value); }
        }
        public string Name
        {
            get { return m_oNameplate.GetValue("Name"); }
            set { m_oNameplate.SetValue("Name", value); }
        }
        public string SerialNumber
        {
            get { return m_oNameplate.GetValue("SerialNumber"); }
            set { m_oNameplate.SetValue("SerialNumber", value); }
        }
        public string SpecialID
        {
            get { return m_oNameplate.GetValue("SpecialID"); }
            set { m_oNameplate.SetValue("SpecialID", value); }
        }
        public string StationName
        {
            get { return m_oNameplate.GetValue("StationName"); }
            set { m_oNameplate.SetValue("StationName", value); }
        }

        /// <summary>
        /// The getter passes the stored text through Relay.HealInServiceDate before returning it,
        /// while the setter stores the given text unchanged.
        /// </summary>
        public string InServiceDate_string
        {
            get { return Relay.HealInServiceDate(m_oNameplate.GetValue("InServiceDate")); }
            set { m_oNameplate.SetValue("InServiceDate", value); }
        }

        public DateTime InServiceDate_utc
        {
            get
            {
                DateTime dt;
                // TryParse leaves dt as DateTime.MinValue when the text is null, empty or not a
                // date in the current culture's format, so MinValue is the "no date" result
                // instead of an exception.
                DateTime.TryParse(m_oNameplate.GetValue("InServiceDate"), out dt);
                return dt;
            }
            // MinValue is stored as an empty string, which the getter parses back to MinValue; any
            // other value is written with the current culture's default ToString, which drops
            // fractional seconds, so 10:15:30.250 reads back as 10:15:30, and no time-zone
            // conversion is done in either direction.
            set { m_oNameplate.SetValue("InServiceDate", value == DateTime.MinValue ? string.Empty : value.ToString()); }
        }
        /// <summary>
        /// Read-only; parses the FirmwareDate text the same way as InServiceDate_utc, giving
        /// MinValue when it is not a date.
        /// </summary>
        public DateTime FirmwareDate_utc
        {
            get
            {
                DateTime dt;
                DateTime.TryParse(FirmwareDate, out dt);
                return dt;
            }
        }
        #endregion Old Nameplate Values


        /// <summary>
        /// Copies the fixed fields first, using each key as both code and name, then every custom
        /// item with its own code and name kept.
        /// </summary>
        internal static void ConvertOldNameplateToNew(OBS_RelayNameplate oOldRelay, Nameplate oRelay)
        {
            oRelay.AddItem("AssetCode", "AssetCode", oOldRelay.AssetCode);
            oRelay.AddItem("Company", "Company", oOldRelay.Company);
            oRelay.AddItem("Description", "Description", oOldRelay.Description);
            oRelay.AddItem("Division", "Division", oOldRelay.Division);
            oRelay.AddItem("FirmwareDate", "FirmwareDate", oOldRelay.FirmwareDate);
            oRelay.AddItem("FirmwareVersion", "FirmwareVersion", oOldRelay.FirmwareVersion);
            oRelay.AddItem("Circuit", "Circuit", oOldRelay.Circuit);
            oRelay.AddItem("DeviceFunction", "DeviceFunction", oOldRelay.Function);
            oRelay.AddItem("Location", "Location", oOldRelay.Location);
            oRelay.AddItem("DeviceMfr", "DeviceMfr", oOldRelay.Manufacturer);
            oRelay.AddItem("DeviceModel", "DeviceModel", oOldRelay.ModelNumber);
            oRelay.AddItem("Name", "Name", oOldRelay.Name);
            oRelay.AddItem("SerialNumber", "SerialNumber", oOldRelay.SerialNumber);
            oRelay.AddItem("SpecialID", "SpecialID", oOldRelay.SpecialID);
            oRelay.AddItem("StationName", "StationName", oOldRelay.StationName);
            // An unset old date (MinValue) becomes an empty string, matching what the
            // InServiceDate_utc setter stores; any other date is turned into text by
            // Relay.HealInServiceDate.
            oRelay.AddItem("InServiceDate", "InServiceDate", oOldRelay.InServiceDate_utc == DateTime.MinValue ? string.Empty : Relay.HealInServiceDate(oOldRelay.InServiceDate_utc));
            // Custom items are added after the fixed ones, in the order the old collection
            // enumerates them.
            foreach (NameplateItem oOldItem in oOldRelay.CustomItems)
            {
                oRelay.AddItem(oOldItem.Code, oOldItem.Name, oOldItem.Value);
            }
        }
    }
}

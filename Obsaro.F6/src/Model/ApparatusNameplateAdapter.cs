/*
 * Exposes the fixed fields of an apparatus nameplate as string properties over a key-value
 * Nameplate, and fills a Nameplate from an older ApparatusNameplate object. The adapter keeps no
 * values of its own: each getter and setter goes straight to GetValue or SetValue on the wrapped
 * Nameplate with a fixed key, so changes made through it are seen by anything else holding that
 * Nameplate. ConvertOldNameplateToNew writes the same keys the properties read, so a Nameplate it
 * filled can then be read through an adapter.
 */
using Obsaro.IO;

namespace Obsaro.F6.Model
{
    public class ApparatusNameplateAdapter
    {
        /// <summary>
        /// The only state; since the constructor does not check it, a null Nameplate fails only at
        /// the first property access.
        /// </summary>
        private readonly Nameplate m_oNameplate;
        public ApparatusNameplateAdapter(Nameplate oNameplate)
        {
            m_oNameplate = oNameplate;
        }
        
        #region OldNameplateValues
        public string ApparatusType
        {
            get { return m_oNameplate.GetValue("ApparatusType"); }
            set { m_oNameplate.SetValue("ApparatusType", value); }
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
        public string Location
        {
            get { return m_oNameplate.GetValue("Location"); }
            set { m_oNameplate.SetValue("Location", value); }
        }
        /// <summary>
        /// The stored key is DeviceMfr rather than the property name, and ModelNumber likewise uses
        /// DeviceModel; ConvertOldNameplateToNew writes these same keys, so both places must change
        /// together.
        /// </summary>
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
        #endregion OldNameplateValues

        /// <summary>
        /// Adds one item per old field, using the property's key as both the item code and its
        /// display name, so every key the properties read is present afterwards.
        /// </summary>
        internal static void ConvertOldNameplateToNew(ApparatusNameplate oOldApparatus, Nameplate oApparatus)
        {
            // ApparatusType is stored as the text its ToString returns, which the ApparatusType
            // property then hands back as a plain string.
            oApparatus.AddItem("ApparatusType", "ApparatusType", oOldApparatus.ApparatusType.ToString());
            oApparatus.AddItem("Company", "Company", oOldApparatus.Company);
            oApparatus.AddItem("Description", "Description", oOldApparatus.Description);
            oApparatus.AddItem("Division", "Division", oOldApparatus.Division);
            oApparatus.AddItem("Location", "Location", oOldApparatus.Location);
            oApparatus.AddItem("DeviceMfr", "DeviceMfr", oOldApparatus.Manufacturer);
            oApparatus.AddItem("DeviceModel", "DeviceModel", oOldApparatus.ModelNumber);
            oApparatus.AddItem("Name", "Name", oOldApparatus.Name);
            oApparatus.AddItem("SerialNumber", "SerialNumber", oOldApparatus.SerialNumber);
            oApparatus.AddItem("SpecialID", "SpecialID", oOldApparatus.SpecialID);
        }
    }
}

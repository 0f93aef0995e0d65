namespace Obsaro.Licensing
{
    /// <summary>
    /// The activation request written, encrypted, to a .lmdat file when the licence service cannot
    /// be reached.
    /// </summary>
    public class ManualActivationData
    {
        private UserData m_oUserData = new UserData();

        public UserData UserData
        {
            get { return m_oUserData; }
            set { m_oUserData = value; }
        }

        public string LicenseServiceFilePath { get; set; }
        public string ActivationKey { get; set; }
        public string ValidationKey { get; set; }
        public string MachineCode { get; set; }
    }
}

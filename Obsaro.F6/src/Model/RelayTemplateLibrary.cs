using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Obsaro.F6.Model.RelayTemplates;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Relay Template Library manager
    /// </summary>
    public class RelayTemplateLibrary : INotifyPropertyChanged
    {
        #region Singleton
        /// <summary>
        /// Singleton instance of the relay template library
        /// </summary>
        public static RelayTemplateLibrary Instance { get; }

        /// <summary>
        /// The static constructor creates the single instance before the type is first used.
        /// </summary>
        static RelayTemplateLibrary()
        {
            Instance = new RelayTemplateLibrary();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets a value indicating whether the current relay template library has been loaded.
        /// </summary>
        public bool IsInitialized { get; private set; }

        /// <summary>
        /// Gets a Catalog File
        /// </summary>
        public string CatalogFile { get; private set; }

        /// <summary>
        /// Backing variable for Catalog
        /// </summary>
        private RelayTemplateCatalog m_oCatalog;

        /// <summary>
        /// Gets the current Catalog
        /// </summary>
        public RelayTemplateCatalog Catalog
        {
            get
            {
                return m_oCatalog;
            }
            set
            {
                // Assigning the same catalog again raises no PropertyChanged.
                if (m_oCatalog != value)
                {
                    m_oCatalog = value;
                    OnPropertyChanged("Catalog");
                }
            }
        }

        /// <summary>
        /// Gets whether the template name exists
        /// </summary>
        /// <returns></returns>
        public bool TemplateNameExists(string s)
        {
            // The match is exact and case-sensitive. Catalog must already be set by Initialize or
            // OpenCatalog.
            foreach (RelayEntry re in Catalog.RelayEntry)
                if (re.Name == s)
                    return true;

            return false;
        }

        /// <summary>
        /// Bakcing variable for RelayTemplate
        /// </summary>
        private RelayTemplate m_oRelayTemplate;

        /// <summary>
        /// Gets the current relay template.
        /// </summary>
        public RelayTemplate RelayTemplate
        {
            get
            {
                return m_oRelayTemplate;
            }
            set
            {
                // Listeners are notified only on a real change, including a change to null.
                // PropertyChanged is raised before SelectedRelayTemplateChanged.
                if (m_oRelayTemplate != value)
                {
                    m_oRelayTemplate = value;
                    OnPropertyChanged("RelayTemplate");
                    SelectedRelayTemplateChanged?.Invoke(m_oRelayTemplate);
                }
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Notifies whenever a property has changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Delegate for Selected Relay Template delegate.
        /// </summary>
        /// <param name="relayTemplate"></param>
        public delegate void SelectedRelayTemplateChangedDelegate(RelayTemplate relayTemplate);

        /// <summary>
        /// Event registered by listeners whenever the selected relay template has changed.
        /// </summary>
        public event SelectedRelayTemplateChangedDelegate SelectedRelayTemplateChanged;
        #endregion

        #region Methods
        /// <summary>
        /// Initializes the relay template library.
        /// </summary>
        public void Initialize()
        {
            // Runs only once, so later calls keep whatever catalog is current. Use OpenCatalog to
            // switch files.
            if (IsInitialized) return;

            CatalogFile = RelayTemplateManager.DefaultCatalogFile;
            this.Catalog = RelayTemplateManager.OpenCatalog(this.CatalogFile);
            this.IsInitialized = true;
        }

        /// <summary>
        /// Method to open catalog file name
        /// </summary>
        /// <param name="sFile"></param>
        public void OpenCatalog(string sFile)
        {
            // CatalogFile is updated first because OpenTemplate later uses it to locate templates.
            // IsInitialized is left unchanged.
            this.CatalogFile = sFile;
            this.Catalog = RelayTemplateManager.OpenCatalog(CatalogFile);
        }

        /// <summary>
        /// Method to open a relay template from a RelayEntry object
        /// </summary>
        /// <param name="oEntry"></param>
        public void OpenTemplate(RelayEntry oEntry)
        {
            // A null entry clears the current template, and listeners hear of it if one was open.
            if (oEntry == null)
            {
                this.RelayTemplate = null;
                return;
            }
            this.RelayTemplate = RelayTemplateManager.OpenTemplate(this.CatalogFile, oEntry);
        }

        public void DeleteRelayEntry(RelayEntry oRelayEntry)
        {
        }

        #endregion

        #region Notifications
        /// <summary>
        /// Raises this object's PropertyChanged event.
        /// </summary>
        /// <param name="propertyName">Optional: property name</param>
        protected virtual void OnPropertyChanged(string propertyName = null)
        {
            // A null name tells bound listeners that all properties changed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}

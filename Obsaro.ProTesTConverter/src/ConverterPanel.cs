/*
 * A base panel for converting legacy database files. It lets the user pick sources as a set of
 * files, one folder or a folder tree, and expands that choice into a list of files to convert. It
 * also checks paths, fills the base-frequency controls, keeps chosen folders in session
 * preferences and saves collected errors as XML. BuildMultiselectMenu wires three menu items to
 * multiselectMenu_Click, which sets m_eConversionType and m_oSourceSelection together and then
 * calls the virtual hooks derived panels override. VerifySources later reads that pair to rebuild
 * m_FileList. m_eLegacyDb being kDB or not selects the file extension, dialog filters and which
 * preference paths are read and written.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;

using Syncfusion.Windows.Forms.Tools.XPMenus;

using Obsaro.ProTesT.Common;
using Obsaro.F6.Preferences;

using LocalStr = Obsaro.ProTesTConverter.LocalizedStrings;

namespace Obsaro.ProTesTConverter
{
    /// <summary>
    /// Contains contructor, events , destructor and properties of ConverterPanel
    /// </summary>
    /// 
    public class ConverterPanel : Obsaro.UI.LeafPanels.LeafPanelBase
    {
        #region Private and Protected Variables
        /// <summary>
        /// Tells CheckFile which message to show and which rules to apply; CharOut is an output
        /// path that need not exist yet, while Db and CharDb must name existing files.
        /// </summary>
        protected enum ECheck { Db, CharDb, CharOut };
        protected SessionF6Preferences m_oSessionPreferences;
        protected ELegacyDb m_eLegacyDb;

        

        private const string SINGLE = "SINGLE";
        private const string FOLDER = "FOLDER";
        private const string RECURS = "RECURS";
        protected Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu m_oMultipselectMenu = null;
        protected Obsaro.Converter.Library.EConversionType m_eConversionType = Obsaro.Converter.Library.EConversionType.File;
        /// <summary>
        /// Holds a string[] when m_eConversionType is File and a folder string for Folder or
        /// Recurse; VerifySources casts by the type, so the two fields must always be changed
        /// together.
        /// </summary>
        protected object m_oSourceSelection = null;
        /// <summary>
        /// Root of the collected conversion errors; it is assigned only outside this class, and
        /// HasErrors and WriteErrorsToFile both dereference it.
        /// </summary>
        protected XElement _converterErrorElement;
        /// <summary>
        /// Checked only against kDB file names without their extension.
        /// </summary>
        private static char[] ILLEGAL_CHARS = { ' ', '.', ';' };
        /// <summary>
        /// Last folder picked in the folder dialog; it is preferred as the starting folder while it
        /// still exists on disk.
        /// </summary>
        private string m_lastSourceFolder;
        private System.ComponentModel.IContainer components = null;

        #endregion Private and Protected Variables

        #region Public Properties
        /// <summary>
        /// Options for converting advanced nameplate data
        /// </summary>
        public Converter.Library.AdvancedNameplateConversionOptions AdvancedNameplateConversionOptions
        {
            get;set;
        }
        #endregion Public Properties

        #region protected variables
        /// <summary>
        /// Rebuilt from scratch by each VerifySources call; each entry pairs a relative export
        /// subfolder (empty for single files and top-level folder files) with the file's full path.
        /// </summary>
        protected List<Converter.Library.ConversionFile> m_FileList = new List<Converter.Library.ConversionFile>();
        
        protected string _dbFilename = string.Empty;
        protected string _charDbFilename = string.Empty;
        protected double _baseFrequency = 60;
        protected string _logFilename = string.Empty;
        protected Color m_oGreenBackColor = Color.FromArgb(203, 255, 151);
        #endregion

        #region Constructor and Used Event
        /// <summary>
        /// Parameterless contructor. Should only be used for HTML Help files.
        /// </summary>
        public ConverterPanel()
        {
        }

        /// <summary>
        /// Paramatized constructor
        /// </summary>
        public ConverterPanel(SessionF6Preferences oPreferences)
        {
            InitializeComponent();

            // Only InitializeFrequencyDefault tolerates a null here; the other methods reading
            // preferences expect this constructor to have been used.
            m_oSessionPreferences = oPreferences;
        }

        #endregion Constructor and Used Event

        #region Protected Methods
        /// <summary>
        /// Shows at most one message and returns false at the first failed rule, in this order:
        /// empty path, illegal characters, path is a folder, input file missing. For example
        /// "C:\data\my relay.db" fails under kDB because the name contains a space.
        /// </summary>
        protected bool CheckFile(string sFile, ECheck eCheck)
        {
            string sMessage;
            
            if (string.IsNullOrWhiteSpace(sFile))
            {
                // The final generic error is reached only for a value outside the three named
                // ones.
                sMessage = (eCheck == ECheck.CharOut) ? LocalStr.SR.MsgCharOutFileNotSpecified : 
                                ((eCheck == ECheck.CharDb) ? LocalStr.SR.MsgCharDbFileNotSelected : 
                                ((eCheck == ECheck.Db) ? LocalStr.SR.MsgDbFileNotSelected :
                                                            CysaRo.LocalizedStrings.SR.Error));
                MessageBox.Show(sMessage);
                return (false);
            }

            if (eCheck == ECheck.CharOut)
            {
                // For an output file, the name is tested against invalid file-name characters and
                // the directory part against invalid path characters.
                if ((Path.GetFileName(sFile).IndexOfAny(Path.GetInvalidFileNameChars()) >= 0) ||
                    (Path.GetDirectoryName(sFile).IndexOfAny(Path.GetInvalidPathChars()) >= 0))
                {
                    MessageBox.Show(LocalStr.SR.MsgInvalidCharFileName);
                    return (false);
                }
            }
            else
            {
                // Input files under kDB may not have a space, dot or semicolon in the name before
                // the extension; for any database kind the directory may not contain a semicolon.
                if ((m_eLegacyDb == ELegacyDb.kDB &&
                     Path.GetFileNameWithoutExtension(sFile).IndexOfAny(ILLEGAL_CHARS) >= 0) ||
                     Path.GetDirectoryName(sFile).IndexOf(';') >= 0)
                {
                    MessageBox.Show(LocalStr.SR.MsgInvalidDbName);
                    return (false);
                }
            }

            // An existing folder is rejected even for CharOut, where the file itself need not
            // exist yet.
            if (Directory.Exists(sFile))
            {
                MessageBox.Show(LocalStr.SR.MsgFileNotFolder(sFile));
                return (false);
            }

            if ((eCheck != ECheck.CharOut) && (!File.Exists(sFile)))
            {
                MessageBox.Show(LocalStr.SR.MsgFileNotExist(Path.GetFileName(sFile)));
                return (false);
            }

            return (true);
        }

        /// <summary>
        /// Must run before InitializeFrequencyDefault, because that method's final step reads
        /// SelectedItem, which stays null if the items have not been added.
        /// </summary>
        protected void InitializeBaseFrequencyComboBox(ComboBox cbBaseFrequency, NumericUpDown spinCustomFreq)
        {
            cbBaseFrequency.Items.Add("25");
            cbBaseFrequency.Items.Add("50");
            cbBaseFrequency.Items.Add("60");
            cbBaseFrequency.Items.Add(LocalStr.SR.FreqCustom);
            spinCustomFreq.Enabled = false;
        }

        protected void InitializeFrequencyDefault(ComboBox cbBaseFrequency, NumericUpDown spinCustomFreq)
        {

            // Used when no preferences were given: 60 Hz, and 60.0 for the custom spinner.
            Obsaro.Infrastructure.ELineFrequency lineFreq = Obsaro.Infrastructure.ELineFrequency.Hertz60;
            decimal customLineFreq = 60.0m;

            if (m_oSessionPreferences != null)
            {
                lineFreq = m_oSessionPreferences.LineFrequency;
                customLineFreq = m_oSessionPreferences.CustomLineFrequency;
            }


            switch (lineFreq)
            {
                case Obsaro.Infrastructure.ELineFrequency.Hertz25:
                    cbBaseFrequency.Text = "25";
                    break;
                case Obsaro.Infrastructure.ELineFrequency.Hertz50:
                    cbBaseFrequency.Text = "50";
                    break;
                case Obsaro.Infrastructure.ELineFrequency.Hertz60:
                    cbBaseFrequency.Text = "60";
                    break;
                case Obsaro.Infrastructure.ELineFrequency.Custom:
                    cbBaseFrequency.Text = Obsaro.ProTesTConverter.LocalizedStrings.SR.FreqCustom;
                    // The spinner is loaded only for Custom; the value must lie within its Minimum
                    // to Maximum range or the NumericUpDown setter throws.
                    spinCustomFreq.Value = customLineFreq;
                    break;
                default:
                    cbBaseFrequency.Text = "60";
                    break;
            }

            EnableDisableCustomFrequency(cbBaseFrequency, spinCustomFreq);
        }

        protected void EnableDisableCustomFrequency(ComboBox cbBaseFrequency, NumericUpDown spinCustomFreq)
        {
            // Compares with the localized Custom label, so the item text and this check must come
            // from the same string resource.
            if (cbBaseFrequency.SelectedItem.ToString() == LocalStr.SR.FreqCustom)
            {
                spinCustomFreq.Enabled = true;
            }
            else
            {
                spinCustomFreq.Enabled = false;
            }

            spinCustomFreq.Refresh();

        }
        /// <summary>
        /// Maps the combo text to a frequency, with any unrecognised text falling back to 60. For
        /// example "50" gives 50, Custom with the spinner at 16.7 gives 16.7, and "" gives 60.
        /// </summary>
        protected double GetBaseFrequency(string freqStr, double spinFreqValue)
        {
            double freqValue = 60;

            if (freqStr == "25")
            {
                freqValue = 25;
            }
            else if (freqStr == "50")
            {
                freqValue = 50;
            }
            else if (freqStr == "60")
            {
                freqValue = 60;
            }
            else if (freqStr == LocalStr.SR.FreqCustom)
            {
                freqValue = spinFreqValue;
            }
            return freqValue;
        }

        /// <summary>
        /// Hook run after m_eConversionType changes so derived panels can reflect the mode; here it
        /// does nothing.
        /// </summary>
        protected virtual void SetMultiSelectRadioButtons()
        {
        }

        /// <summary>
        /// Hook that receives the summary text of the current source selection; here it does
        /// nothing.
        /// </summary>
        protected virtual void SetDbFileText(string sDbFileText)
        {
        }

        /// <summary>
        /// Handles all three selection menu items and updates both source fields plus the displayed
        /// summary.
        /// </summary>
        protected void multiselectMenu_Click(object oSender, EventArgs e)
        {

            // Kept so a cancelled folder dialog can restore the earlier mode.
            Converter.Library.EConversionType ePreviousType = m_eConversionType;
            // The cast expects the sender to be a BarItem whose Tag holds an EConversionType, the
            // value each item is given in BuildMultiselectMenu.
            m_eConversionType = (Converter.Library.EConversionType)((BarItem)oSender).Tag;
            SetMultiSelectRadioButtons();

            if (m_eConversionType == Converter.Library.EConversionType.File)
            {
                // A cancelled file dialog is not reverted: the empty array becomes the selection
                // and the summary reports zero files.
                string[] sFiles = BrowseDatabaseFiles();
                // Because ConcatStrings appends the separator after every item, files a.db and
                // b.db display as "a.db; b.db; ".
                string sText = LocalStr.SR.Protest_ConverFiles(sFiles.Length, ConcatStrings(sFiles, "; "));
                m_oSourceSelection = sFiles;
                SetDbFileText(sText);
            }
            else
            {
                string sInitialFolder= m_lastSourceFolder;
                // Preferences are read without a null check, so this path needs the constructor
                // that takes preferences.
                string sCurrentPath = (m_eLegacyDb == ELegacyDb.kDB)? m_oSessionPreferences.ConverterDBPath : m_oSessionPreferences.ConverterF6TestDBPath;
                string sDefaultPath = (m_eLegacyDb == ELegacyDb.kDB) ? SessionF6Preferences.Default_ConverterDBPath : SessionF6Preferences.Default_ConverterF6TestDBPath;

                sInitialFolder = GetInitialDBFolder(sInitialFolder, sCurrentPath, sDefaultPath);

                string sFolder = SelectFolder(sInitialFolder);
                // SelectFolder returns an empty string on cancel; the mode and radio buttons
                // revert, and the previous selection is left untouched.
                if (sFolder == string.Empty)
                {
                    m_eConversionType = ePreviousType;
                    SetMultiSelectRadioButtons();
                    return;
                }

                m_lastSourceFolder = sFolder;            
                m_oSourceSelection = sFolder;
                string sText;
                if (m_eConversionType == Converter.Library.EConversionType.Recurse)
                    sText = LocalStr.SR.Protest_ConverRecurse(sFolder);
                else
                    sText = LocalStr.SR.Protest_ConverFolder(sFolder);
                SetDbFileText(sText);
            }

        }

        /// <summary>
        /// Selects the whole text and colours its background; the selection is left spanning all
        /// the text, and empty text is skipped.
        /// </summary>
        protected void SetTextBackColor(RichTextBox rTxtBox, Color oColor)
        {
            int nLinecount = rTxtBox.Text.Length;
            if( nLinecount==0)
                return;

            rTxtBox.Select(0, rTxtBox.Text.Length);
            rTxtBox.SelectionBackColor = oColor;
        }

        #endregion ProtectedVariables

        #region PrivateMethods
        /// <summary>
        /// Keeps sInitialFolder if it is an existing folder. Otherwise it uses the preference
        /// path's folder when that path is an existing file, then the path itself when its parent
        /// folder exists, and else the default. For example "C:\Data\Relays", with C:\Data present,
        /// is returned as is even if Relays does not exist.
        /// </summary>
        private static string GetInitialDBFolder(string sInitialFolder, string converterDBPath, string defaultConverterDBPath)
        {
            if (sInitialFolder == null || false == Directory.Exists(sInitialFolder))
            {
                //initialize the initial folder
                if (File.Exists(converterDBPath))
                {
                    sInitialFolder = Path.GetDirectoryName(converterDBPath);
                }
                else if (!string.IsNullOrEmpty(converterDBPath) && Directory.Exists(Path.GetDirectoryName(converterDBPath)))
                {
                    sInitialFolder = converterDBPath;
                }
                else
                {
                    sInitialFolder = defaultConverterDBPath;
                }
            }
            return sInitialFolder;
        }

        /// <summary>
        /// Always starts from the preference-derived folder rather than m_lastSourceFolder, since
        /// null is passed as the initial folder. Returns the chosen files, or an empty array when
        /// cancelled.
        /// </summary>
        private string[] BrowseDatabaseFiles()
        {
            using (OpenFileDialog openFileDlg = new OpenFileDialog())
            {
                string sCurrentPath = (m_eLegacyDb == ELegacyDb.kDB) ? m_oSessionPreferences.ConverterDBPath : m_oSessionPreferences.ConverterF6TestDBPath;
                string sDefaultPath = (m_eLegacyDb == ELegacyDb.kDB) ? SessionF6Preferences.Default_ConverterDBPath : SessionF6Preferences.Default_ConverterF6TestDBPath;
                string sDlgFilter = m_eLegacyDb == ELegacyDb.kDB ? LocalStr.SR.Filter_DB : LocalStr.SR.Filter_Access_DB;
                string sInitialFolder = null;
                sInitialFolder = GetInitialDBFolder(sInitialFolder, sCurrentPath, sDefaultPath);

                openFileDlg.InitialDirectory = sInitialFolder;
                openFileDlg.Title = m_eLegacyDb == ELegacyDb.kDB?LocalStr.SR.MsgSelectDb: LocalStr.SR.MsgSelectF6TestDb;
                openFileDlg.Filter = sDlgFilter;
                openFileDlg.CheckFileExists = true;
                openFileDlg.Multiselect = true;
                openFileDlg.RestoreDirectory = true;

                if (openFileDlg.ShowDialog() == DialogResult.OK && openFileDlg.FileNames.Length > 0)
                {
                    // Only the first file's folder is saved; a multi-selection from this dialog
                    // comes from one folder.
                    SaveFileInPreference(openFileDlg.FileNames[0]);
                    return openFileDlg.FileNames;
                }

                return new string[0];
            }
        }

        /// <summary>
        /// Appends the separator after every item, including the last: ["x","y"] with ";" gives
        /// "x;y;". A null, empty or whitespace-only separator is never appended, and an empty array
        /// gives "".
        /// </summary>
        private string ConcatStrings(string[] asStrings, string sSeparator)
        {
            StringBuilder sbConcat = new StringBuilder();
            foreach (string str in asStrings)
            {
                sbConcat.Append(str);
                if (!string.IsNullOrWhiteSpace(sSeparator))
                    sbConcat.Append(sSeparator);
            }

            return sbConcat.ToString();
        }

        /// <summary>
        /// Each of the three items carries its EConversionType and shares one click handler; must
        /// run before m_oMultipselectMenu is shown, as it is null until then.
        /// </summary>
        protected void BuildMultiselectMenu()
        {
            ParentBarItem oRootMenu = new ParentBarItem();
            EventHandler oEH = new EventHandler(multiselectMenu_Click);
            
            //Databases
            Obsaro.Util.MenuHelper.AddItem(oRootMenu, LocalStr.SR.Selection_Databases, oEH,
                                            Obsaro.Converter.Library.EConversionType.File);
            
            //Single Folder
            Obsaro.Util.MenuHelper.AddItem(oRootMenu, LocalStr.SR.Selection_OneFolder, oEH, 
                                            Obsaro.Converter.Library.EConversionType.Folder);

            //Recurse Folders
            Obsaro.Util.MenuHelper.AddItem(oRootMenu, LocalStr.SR.Selection_FolderRecurse, oEH,
                                            Obsaro.Converter.Library.EConversionType.Recurse);


            m_oMultipselectMenu = new PopupMenu();
            m_oMultipselectMenu.ParentBarItem = oRootMenu;

        }


        /// <summary>
        /// Opens a save dialog for the characteristics output file and returns the chosen path, or
        /// "" on cancel. It starts in the folder of the stored CharacteristicsPath, or otherwise in
        /// a folder under the personal folder, creating that folder if needed.
        /// </summary>
        protected string BrowseCharacteristicDestXmlPath()
        {
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                if (string.IsNullOrWhiteSpace(m_oSessionPreferences.CharacteristicsPath) || !Directory.Exists(Path.GetDirectoryName(m_oSessionPreferences.CharacteristicsPath)))
                {
                    dlg.InitialDirectory = Path.Combine(Obsaro.Util.FileHelper.DefaultPersonalFolder, Obsaro.F6.LocalizedStrings.SR.Disp_CharacteristicsFolder);
                    if (!Directory.Exists(dlg.InitialDirectory))
                    {
                        Directory.CreateDirectory(dlg.InitialDirectory);
                    }
                }
                else
                {
                    dlg.InitialDirectory = Path.GetDirectoryName(m_oSessionPreferences.CharacteristicsPath);
                }


                dlg.Title = LocalStr.SR.MsgCharTitle;
                dlg.Filter = LocalStr.SR.Filter_Char;
                dlg.FilterIndex = 1;
                // With AddExtension set, a name typed without an extension gets ".pscx" appended.
                dlg.DefaultExt = ".pscx";
                dlg.AddExtension = true;
                dlg.CheckPathExists = true;
                dlg.ValidateNames = true;
                dlg.RestoreDirectory = true;

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    return dlg.FileName;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Select folder to process
        /// </summary>
        /// <returns></returns>
        protected string SelectFolder(string sInitialFolder)
        {
            // Returns "" on cancel, which multiselectMenu_Click relies on. The process current
            // directory is saved and restored around the dialog.
            String sSelectedFolder = string.Empty;
            String currentDir = Directory.GetCurrentDirectory();
            Obsaro.UI.Shared.FolderSelectDialog dlg = new Obsaro.UI.Shared.FolderSelectDialog();
            dlg.Title = CysaRo.LocalizedStrings.SR.BrowserSelectFolder;
            dlg.InitialDirectory = sInitialFolder;

            if (dlg.ShowDialog(IntPtr.Zero))
            {
                sSelectedFolder = dlg.FileName;
            }
            Directory.SetCurrentDirectory(currentDir);
           return sSelectedFolder;
        }

        /// <summary>
        /// Resets to File mode with ConverterDBPath as the only entry, whatever m_eLegacyDb is;
        /// VerifySources keeps it only if it is an existing file.
        /// </summary>
        protected void InitializeFileSelection()
        {
            m_eConversionType = Converter.Library.EConversionType.File;
            m_oSourceSelection = new string[] { m_oSessionPreferences.ConverterDBPath };
        }

        /// <summary>
        /// With a null selection the list is simply left empty. Files that exist are added with an
        /// empty relative folder, and missing ones are reported together in one message. A folder
        /// selection that does not exist is reported, and an existing one is scanned
        /// non-recursively for Folder and recursively for Recurse.
        /// </summary>
        protected void VerifySources()
        {
            m_FileList.Clear();

            if (m_oSourceSelection == null) return;

            if (m_eConversionType == Converter.Library.EConversionType.File)
            {
                string[] sFiles = (string[])m_oSourceSelection;
                List<string> sNotFound = new List<string>();

                foreach (string sFile in m_oSourceSelection as string[])
                    if (File.Exists(sFile))
                        this.m_FileList.Add(new Converter.Library.ConversionFile("", sFile));
                    else
                        sNotFound.Add(sFile);

                if (sNotFound.Count > 0)
                {
                    MessageBox.Show(LocalStr.SR.Protest_ConverFilesNotFound(ConcatStrings(sNotFound.ToArray(), ";")));
                }
                sNotFound.Clear();
                return;
            }

            {
                string sFolder = (string)m_oSourceSelection;
                // The root's length is later cut from each scanned folder's full path to give its
                // relative export path.
                int rootPathLength = sFolder.Length;
                if (Directory.Exists(sFolder))
                {
                    if (m_eConversionType == Converter.Library.EConversionType.Folder)
                    {
                        GetFilesFromFolder(rootPathLength, sFolder, false);
                        return;
                    }

                    if (m_eConversionType == Converter.Library.EConversionType.Recurse)
                    {
                        GetFilesFromFolder(rootPathLength, sFolder, true);
                        return;
                    }
                }
                else
                {
                    MessageBox.Show(LocalStr.SR.Protest_ConverFilesNotFound(sFolder));
                    return;
                }
                    
            }
        }

        private void GetFilesFromFolder(int srcPathLength, string folder, bool bIncludeSubDirectory)
        {
            // A three-letter extension pattern also matches longer extensions that begin with it,
            // under Directory.GetFiles matching rules.
            foreach (string sFile in Directory.GetFiles(folder, m_eLegacyDb == ELegacyDb.kDB ? "*.db" : "*.mdb"))
            {
                if ((File.GetAttributes(sFile) & System.IO.FileAttributes.Hidden) != FileAttributes.Hidden)
                {
                    // For root "C:\In" (length 5) and folder "C:\In\A\B", Substring(5) gives
                    // "\A\B", trimmed to "A\B". Files in the root itself, and every file in Folder
                    // mode, get an empty relative path.
                    string rootInputFolderFullPath = System.IO.Path.GetFullPath(folder);
                    int sourcePathLength = rootInputFolderFullPath.Length;
                    string relativeExportFolderPath = string.Empty;

                    if (bIncludeSubDirectory && sourcePathLength > srcPathLength)
                    {
                        relativeExportFolderPath = rootInputFolderFullPath.Substring(srcPathLength);
                        relativeExportFolderPath = relativeExportFolderPath.TrimStart(new char[] { Path.DirectorySeparatorChar });
                    }


                    m_FileList.Add(new Converter.Library.ConversionFile(relativeExportFolderPath, sFile));
                }
            }

            // Depth-first: a folder's own files are added before those of its subfolders.
            if (bIncludeSubDirectory)
            {
                foreach (var sSubFolder in Directory.GetDirectories(folder))
                {
                    GetFilesFromFolder(srcPathLength, sSubFolder, bIncludeSubDirectory);
                }
            }

        }

        /// <summary>
        /// Overwrites ErrorMessages.xml in the destination folder and records its path in
        /// _logFilename. The file starts with a stylesheet instruction pointing to
        /// ErrorMessages.xsl in the application startup folder, followed by the error element as
        /// root.
        /// </summary>
        protected void WriteErrorsToFile(string sDestinationFolderPath)
        {

            string folder = sDestinationFolderPath;
            // A run whose databases all failed wrote no relay, so the folder may not exist yet.
            Directory.CreateDirectory(folder);

            _logFilename = Path.Combine(folder, "ErrorMessages.xml");
            Obsaro.Util.FileHelper.DeleteFile(_logFilename);

            string sCurrDir = string.Empty;

            sCurrDir = Path.Combine(Application.StartupPath, "ErrorMessages.xsl");
            XDocument doc = new XDocument();
            string xslLoc = "type=\"text/xsl\" href=\"{0}\"";
            xslLoc = Obsaro.ProTesT.Common.ConverterHelper.BuildFormattedString(xslLoc, sCurrDir);


            // Added before the root element, so the instruction precedes it in the saved document.
            XProcessingInstruction xsl = new XProcessingInstruction("xml-stylesheet", xslLoc);

            doc.Add(xsl);
            doc.Add(_converterErrorElement);
            doc.Save(_logFilename);

        }

        /// <summary>
        /// Returns true when any child of the error root is a non-empty element; a root holding
        /// only empty children such as &lt;File/&gt; counts as having no errors.
        /// </summary>
        protected bool HasErrors()
        {
            foreach (XElement ele in _converterErrorElement.Nodes())
            {
                if (ele.IsEmpty == false)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Stores the file's folder, not the file itself, in the preference for the current
        /// database kind; null or empty input changes nothing.
        /// </summary>
        protected void SaveFileInPreference(string sFileName)
        {
            if (String.IsNullOrEmpty(sFileName))
                return;

            string sDir = Path.GetDirectoryName(sFileName);

            if (m_eLegacyDb == ELegacyDb.kDB)
                m_oSessionPreferences.ConverterDBPath = sDir;
            else
                m_oSessionPreferences.ConverterF6TestDBPath = sDir;
        }

        /// <summary>
        /// Stores the output folder in the preference for the current database kind; null or empty
        /// input changes nothing.
        /// </summary>
        protected void SaveDestFolderInPreference(string sFolder)
        {
            if ( string.IsNullOrEmpty(sFolder))
                return;

            if (m_eLegacyDb == ELegacyDb.kDB)
                m_oSessionPreferences.ConverterRelayOutFolder = sFolder;
            else
                m_oSessionPreferences.ConverterF6tRelayOutFolder = sFolder;

        }
        #endregion PrivateMethods

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Auto-scaling is turned off and scrolling on, so derived layouts keep pixel sizes and
        /// scroll when space runs out.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ConverterPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.Name = "ConverterPanel";
            this.ResumeLayout(false);
        }
        #endregion
    }
}

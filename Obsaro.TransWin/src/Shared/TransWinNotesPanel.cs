/*
 * Notes panel that moves RTF text between the editor and the current test. The notes type given at
 * construction picks the originator notes for test plans and the user notes for any other type.
 * Pull fetches the test from the dispatcher and caches it, and push writes back to that cached
 * test, so a pull must come before any push.
 */
using System.Windows.Forms;
using System.Drawing;
using Obsaro.UI.LeafPanels;
using Obsaro.F6.Model;
using Obsaro.F6.Model.TW;
using Obsaro.TransWin.LocalizedStrings;

namespace Obsaro.TransWin.Shared
{
    public class TransWinNotesPanel : NotesPanel
    {
        #region Fields

        private Obsaro.UI.ENotesType m_eType;
        
        /// <summary>
        /// Set only in PullRtfFromModel; PushRtfToModel relies on it already being set.
        /// </summary>
        private TestBase m_oTest;
        #endregion
        #region Constructors

        public TransWinNotesPanel(Obsaro.UI.ENotesType eType)
        {
            InitializeComponent();

            m_eType = eType;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Build the components
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            // Notes
            this.Name = "Notes";
            this.Size = new System.Drawing.Size(1100, 791);

            this.ResumeLayout(false);

        }
        #endregion

        #region NotesPanel Overrides
        protected override string PullRtfFromModel()
        {
            m_oTest = ((TransWinDispatcherBase)Dispatcher).Test;

            // Any type other than TestPlan, such as TestResult, maps to the user notes.
            if (m_eType == Obsaro.UI.ENotesType.TestPlan)
            {
                return m_oTest.XML_OriginatorNotesRTF;
            }
            else
            {
                return m_oTest.XML_UserNotesRTF;
            }
        }

        protected override void PushRtfToModel(string sRtf)
        {
            if (m_eType == Obsaro.UI.ENotesType.TestPlan)
            {
                m_oTest.XML_OriginatorNotesRTF = sRtf;
            }
            else
            {
                m_oTest.XML_UserNotesRTF = sRtf;
            }

            // Flagged as changed on every push, even when the text is unchanged.
            Dispatcher.IsModelChanged = true;
        }
        #endregion
    }
}

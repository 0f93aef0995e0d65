/*
 * Collects free-text comments and, optionally, a problem code built from five cascading selectors:
 * elevation, activity, object, damage and task. Each Fill method asks
 * GetProblemCodeAndStatementHelper.GetProblemCodeSet for code sets. It passes the codes chosen in
 * the selectors before it and empty strings for the rest, and offers only the distinct codes found
 * in the result. Selection handlers copy the chosen item's group and code into the public
 * properties, rebuild all five lists, and look up the problem statement once all five codes are
 * present. m_bIgnoreEvents silences the handlers while code changes selections. Callers set the
 * code properties before showing the form; OnShown restores the matching selections, and
 * OnFormClosing refuses OK while a code is empty.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Xml.Serialization;

using Obsaro.UI.Shared;
using CysaRo.LocalizedStrings;


namespace Obsaro.PSLib.UI.BELRAVEL
{
    public partial class LongTextDialog : Form
    {
        private bool m_bIsRelay = false;
        /// <summary>
        /// Held true while code itself rebuilds lists or sets SelectedIndex, so the
        /// SelectedIndexChanged handlers return at once instead of refilling the lists again from
        /// inside a refill.
        /// </summary>
        private bool m_bIgnoreEvents = false;
        /// <summary>
        /// Decides both whether the selector panel is shown and whether OnFormClosing validates the
        /// five codes.
        /// </summary>
        private bool m_bShowProblemStatementControls;
        private ComboBox[] m_asCmbBoxes;
        private List<string[]>[] m_acChoices;

        /// <summary>
        /// Backed directly by the multiline text box, so reading it returns whatever the user
        /// typed, tabs and line breaks included.
        /// </summary>
        public string Comments
        {
            get { return txtComments.Text; }
            set { txtComments.Text = value; }
        }

        /// <summary>
        /// Backed by the label text, so every assignment, from OnShown or CheckProblemStatement,
        /// shows on screen at once.
        /// </summary>
        public string ProblemStatement
        {
            get { return lblProblemStatement.Text; }
            set { lblProblemStatement.Text = value; }
        }

        /// <summary>
        /// Write-only; forwards to SetEnabled, which toggles only the comment box and three of the
        /// five selectors.
        /// </summary>
        public bool IsEnabled
        {
            set { SetEnabled(value); }
        }

        /// <summary>
        /// Receives the code returned by the problem-statement lookup in OnShown and
        /// CheckProblemStatement.
        /// </summary>
        public string Problemcode { get; set; }
        /// <summary>
        /// Each selector keeps a group/code pair: CodeGroup/Coding for elevation,
        /// ObjectPart/ObjectCode, Damage/DamageCode, TaskCodeGroup/TaskCode and
        /// ActivityCodeGroup/ActivityCode. The code drives filtering and lookup; OnShown re-selects
        /// a box only when its group is non-blank.
        /// </summary>
        public string CodeGroup { get; set; }
        public string Coding { get; set; }
        public string ObjectPart { get; set; }
        public string ObjectCode { get; set; }
        public string Damage { get; set; }
        public string DamageCode { get; set; }
        public string TaskCodeGroup { get; set; }
        public string TaskCode { get; set; }
        public string ActivityCodeGroup { get; set; }
        public string ActivityCode { get; set; }

        public LongTextDialog(bool bIsRelay, bool bShowProblemStatementControls, string sActivityCode)
        {
            // Assigned before the lists are first filled, so the constructor's fill already
            // filters object, damage and task by this activity and preselects it if it is offered.
            ActivityCode = sActivityCode;
            m_bIsRelay = bIsRelay;
            m_bShowProblemStatementControls = bShowProblemStatementControls;

            // Must run before anything below touches a control, since the designer code creates
            // them all.
            InitializeComponent();

            // Replaces the designer's placeholder button captions with localized text.
            IntializeLiterals();

            // Both arrays use the same order, so index i pairs a combo box with its choice table.
            m_asCmbBoxes = new ComboBox[]
                {
                    cmbElevation,
                    cmbActivity,
                    cmbObject,
                    cmbDamage,
                    cmbTask
                }; 

            m_acChoices = new List<string[]>[]
                {
                    ProblemStatementHelper.ElevationChoices,
                    ProblemStatementHelper.ActivityChoices,
                    ProblemStatementHelper.ObjectChoices,
                    ProblemStatementHelper.DamageChoices,
                    ProblemStatementHelper.TaskChoices
                };

            if (bShowProblemStatementControls)
            {
                // Fills the lists using only the activity code set so far; any list left with one
                // entry is selected at once.
                FillAllChoiceBoxes();
            }
            else
            {
                // Without selectors the comment area moves up into the panel's place. With the
                // designer sizes, lblComments.Top becomes 25, txtComments.Top 25 + 21 + 10 = 56,
                // and its height 603 − 25 − 50 = 528.
                pnlProblemStatement.Visible = false;

                lblComments.Top = pnlProblemStatement.Top;

                txtComments.Top = lblComments.Bottom + 10;

                txtComments.Height = pnlBG.Height - lblComments.Top - 50;
            }

            // Handlers are attached only after the first fill, so selections made while the
            // constructor fills the lists never reach them.
            cmbElevation.SelectedIndexChanged += cmbElevation_SelectedIndexChanged;
            cmbActivity.SelectedIndexChanged += cmbActivity_SelectedIndexChanged;
            cmbObject.SelectedIndexChanged += cmbObject_SelectedIndexChanged;
            cmbDamage.SelectedIndexChanged += cmbDamage_SelectedIndexChanged;
            cmbTask.SelectedIndexChanged += cmbTask_SelectedIndexChanged;

        }

        private void IntializeLiterals()
        {
            btnOK.Text = SR.BtnOK;
            btnCancel.Text = SR.BtnCancel;
        }

        /// <summary>
        /// Runs the base handler first, then checks only when selectors are shown and the dialog is
        /// closing with OK. Cancel, or any other result, closes without checks.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (!m_bShowProblemStatementControls || DialogResult != DialogResult.OK)
                return;

            // Cancelling keeps the form open; any one null or empty code among the five is enough.
            e.Cancel = string.IsNullOrEmpty(Coding) ||
                string.IsNullOrEmpty(ObjectCode) ||
                string.IsNullOrEmpty(DamageCode) ||
                string.IsNullOrEmpty(TaskCode) ||
                string.IsNullOrEmpty(ActivityCode);

            if (e.Cancel)
                MessageBox.Show(this,
                    "The problem statement selectors must all be filled in",
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        #region "Problem Statement & info handling"
        /// <summary>
        /// Looks up the statement for whatever codes the caller preset. Problemcode and
        /// ProblemStatement take the out values whether or not a match was found. On a match, the
        /// lists are rebuilt and each box with a non-blank group is set to the item carrying its
        /// code.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            string sProblemCode = string.Empty; string sProblemStatement = string.Empty;

            bool bFound = GetProblemCodeAndStatementHelper.GetProblemCodeAndStatement(Coding,
                ObjectCode, DamageCode, TaskCode, ActivityCode, out sProblemCode, out sProblemStatement);
            this.Problemcode = sProblemCode;
            this.ProblemStatement = sProblemStatement;

            if (bFound)
            {
                // Kept true across the fill and all five re-selections, so none of them triggers a
                // handler that would refill the lists mid-restore.
                m_bIgnoreEvents = true;

                FillAllChoiceBoxes();

                // The group acts as the sign that a selection exists, but the match is made on the
                // code value.
                if (!string.IsNullOrWhiteSpace(CodeGroup))
                {
                    // Takes the first item whose code matches; if none does, the box keeps the
                    // selection left by FillAllChoiceBoxes.
                    for (int i = 0; i < cmbElevation.Items.Count; ++i)
                    {
                        if (((ChoiceBoxItem)cmbElevation.Items[i]).CodeValue == Coding)
                        {
                            cmbElevation.SelectedIndex = i;
                            break;
                        }
                    }
                }

                if (!string.IsNullOrWhiteSpace(ObjectPart))
                {
                    for (int i = 0; i < cmbObject.Items.Count; ++i)
                    {
                        if (((ChoiceBoxItem)cmbObject.Items[i]).CodeValue == ObjectCode)
                        {
                            cmbObject.SelectedIndex = i;
                            break;
                        }
                    }
                }

                if (!string.IsNullOrWhiteSpace(Damage))
                {
                    for (int i = 0; i < cmbDamage.Items.Count; ++i)
                    {
                        if (((ChoiceBoxItem)cmbDamage.Items[i]).CodeValue == DamageCode)
                        {
                            cmbDamage.SelectedIndex = i;
                            break;
                        }
                    }
                }

                if (!string.IsNullOrWhiteSpace(TaskCodeGroup))
                {
                    for (int i = 0; i < cmbTask.Items.Count; ++i)
                    {
                        if (((ChoiceBoxItem)cmbTask.Items[i]).CodeValue == TaskCode)
                        {
                            cmbTask.SelectedIndex = i;
                            break;
                        }
                    }
                }

                if (!string.IsNullOrWhiteSpace(ActivityCodeGroup))
                {
                    for (int i = 0; i < cmbActivity.Items.Count; ++i)
                    {
                        if (((ChoiceBoxItem)cmbActivity.Items[i]).CodeValue == ActivityCode)
                        {
                            cmbActivity.SelectedIndex = i;
                            break;
                        }
                    }
                }
                m_bIgnoreEvents = false;
            }
        }

        /// <summary>
        /// Reads the item at SelectedIndex, stores its group and code, then refills every list so
        /// activity, object, damage and task narrow to the new elevation, and refreshes the
        /// statement.
        /// </summary>
        private void cmbElevation_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_bIgnoreEvents)
                return;

            ChoiceBoxItem cchoiceElevation = (ChoiceBoxItem)cmbElevation.Items[cmbElevation.SelectedIndex];
            CodeGroup = cchoiceElevation.CodeGroup;
            Coding = cchoiceElevation.CodeValue;
            FillAllChoiceBoxes();
            CheckProblemStatement();
        }

        /// <summary>
        /// Refilling after an object choice narrows damage and task, whose lookups take ObjectCode;
        /// elevation and activity lists do not depend on it.
        /// </summary>
        private void cmbObject_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_bIgnoreEvents)
                return;

            ChoiceBoxItem cchoiceObject = (ChoiceBoxItem)cmbObject.Items[cmbObject.SelectedIndex];
            ObjectPart = cchoiceObject.CodeGroup;
            ObjectCode = cchoiceObject.CodeValue;
            FillAllChoiceBoxes();
            CheckProblemStatement();
        }

        /// <summary>
        /// A new damage code narrows only the task list, the one lookup that takes DamageCode.
        /// </summary>
        private void cmbDamage_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_bIgnoreEvents)
                return;

            ChoiceBoxItem cchoiceDamage = (ChoiceBoxItem)cmbDamage.Items[cmbDamage.SelectedIndex];
            Damage = cchoiceDamage.CodeGroup;
            DamageCode = cchoiceDamage.CodeValue;
            FillAllChoiceBoxes();
            CheckProblemStatement();
        }

        /// <summary>
        /// TaskCode filters none of the lists, so the refill changes no options; it still runs, and
        /// the statement is then rechecked with the new task.
        /// </summary>
        private void cmbTask_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_bIgnoreEvents)
                return;

            ChoiceBoxItem cchoiceTask = (ChoiceBoxItem)cmbTask.Items[cmbTask.SelectedIndex];
            TaskCodeGroup = cchoiceTask.CodeGroup;
            TaskCode = cchoiceTask.CodeValue;
            FillAllChoiceBoxes();
            CheckProblemStatement();
        }

        /// <summary>
        /// A new activity narrows object, damage and task, whose lookups all pass ActivityCode.
        /// </summary>
        private void cmbActivity_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_bIgnoreEvents)
                return;

            ChoiceBoxItem cchoiceActivity = (ChoiceBoxItem)cmbActivity.Items[cmbActivity.SelectedIndex];
            ActivityCodeGroup = cchoiceActivity.CodeGroup;
            ActivityCode = cchoiceActivity.CodeValue;
            FillAllChoiceBoxes();
            CheckProblemStatement();
        }

        /// <summary>
        /// Rebuilds all five lists in cascade order with events silenced. Single-entry lists are
        /// settled only after all five are rebuilt, so a code fixed here filters the other lists
        /// only from the next refill on.
        /// </summary>
        private void FillAllChoiceBoxes()
        {
            m_bIgnoreEvents = true;

            FillElevationChoices();
            FillActivityCodeChoices();
            FillObjectChoices();
            FillDamageChoices();
            FillTaskCodeChoices();

            // A lone elevation is selected and its selector locked; the activity selector is
            // locked too, whatever its own entry count.
            if (cmbElevation.Items.Count == 1)
            {
                cmbElevation.SelectedIndex = 0;
                cmbElevation.Enabled = false;
                cmbActivity.Enabled = false;

                ChoiceBoxItem cboxItemElevation = (ChoiceBoxItem)cmbElevation.Items[cmbElevation.SelectedIndex];
                CodeGroup = cboxItemElevation.CodeGroup;
                Coding = cboxItemElevation.CodeValue;
            }
            // A lone entry is selected and its group and code stored, as if the user had picked
            // it; the selector stays enabled.
            if (cmbActivity.Items.Count == 1)
            {
                cmbActivity.SelectedIndex = 0;

                ChoiceBoxItem cboxItemActivity = (ChoiceBoxItem)cmbActivity.Items[cmbActivity.SelectedIndex];
                ActivityCodeGroup = cboxItemActivity.CodeGroup;
                ActivityCode = cboxItemActivity.CodeValue;
            }
            if (cmbObject.Items.Count == 1)
            {
                cmbObject.SelectedIndex = 0;

                ChoiceBoxItem cboxItemObject = (ChoiceBoxItem)cmbObject.Items[cmbObject.SelectedIndex];
                ObjectPart = cboxItemObject.CodeGroup;
                ObjectCode = cboxItemObject.CodeValue;
            }
            if (cmbDamage.Items.Count == 1)
            {
                cmbDamage.SelectedIndex = 0;

                ChoiceBoxItem cboxItemDamage = (ChoiceBoxItem)cmbDamage.Items[cmbDamage.SelectedIndex];
                Damage = cboxItemDamage.CodeGroup;
                DamageCode = cboxItemDamage.CodeValue;
            }
            if (cmbTask.Items.Count == 1)
            {
                cmbTask.SelectedIndex = 0;

                ChoiceBoxItem cboxItemTask = (ChoiceBoxItem)cmbTask.Items[cmbTask.SelectedIndex];
                TaskCodeGroup = cboxItemTask.CodeGroup;
                TaskCode = cboxItemTask.CodeValue;
            }
            m_bIgnoreEvents = false;
        }

        /// <summary>
        /// Passes five empty strings, so the elevation list is built from every code set the helper
        /// returns.
        /// </summary>
        private void FillElevationChoices()
        {
            cmbElevation.Items.Clear();
            cmbElevation.DisplayMember = "DisplayValue";
            cmbElevation.ValueMember = "CodeValue";

            // Distinct elevation codes are gathered in first-seen order; duplicates across code
            // sets collapse to one.
            List<ProblemCodeSet> cLookupList = GetProblemCodeAndStatementHelper.GetProblemCodeSet(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
            List<string> cPossibleList = new List<string>();
            foreach(ProblemCodeSet cPCS in cLookupList)
                if (!cPossibleList.Contains(cPCS.sElevationCode))
                    cPossibleList.Add(cPCS.sElevationCode);

            List<ChoiceBoxItem> lcPossibleBoxes = new List<ChoiceBoxItem>();
            foreach (string sCode in cPossibleList)
            {
                // Each row of ElevationChoices whose third column equals the code becomes an item,
                // with display text from column 0, code from column 2 and group from column 1. Two
                // matching rows give two items.
                for (int i = 0; i < ProblemStatementHelper.ElevationChoices.Count; ++i)
                {
                    string sCandidate = ProblemStatementHelper.ElevationChoices[i][2];
                    if (sCode == sCandidate)
                    {
                        ChoiceBoxItem cbox = new ChoiceBoxItem(ProblemStatementHelper.ElevationChoices[i][0], sCandidate, ProblemStatementHelper.ElevationChoices[i][1]); ;
                        lcPossibleBoxes.Add(cbox);
                    }
                }
            }
            lcPossibleBoxes.Sort(CompareChoiceBoxItem);

            // Until the match, iNewIndex equals the position of the item just added. With sorted
            // items A, B, C and Coding matching B, B is added at position 1 and SelectedIndex
            // becomes 1. Items.Clear above leaves nothing selected when no item matches.
            int iNewIndex = 0;
            foreach (ChoiceBoxItem cbox in lcPossibleBoxes)
            {
                cmbElevation.Items.Add(cbox);
                if (cbox.CodeValue == Coding)
                {
                    cmbElevation.SelectedIndex = iNewIndex;
                    continue;
                }
                iNewIndex++;
            }
        }

        /// <summary>
        /// Same build as the elevation list, filtered by the elevation code and reading
        /// sActivityPatrolCode from each set.
        /// </summary>
        private void FillActivityCodeChoices()
        {
            cmbActivity.Items.Clear();
            cmbActivity.DisplayMember = "DisplayValue";
            cmbActivity.ValueMember = "CodeValue";

            // GetProblemCodeSet takes activity as its second argument, whereas
            // GetProblemCodeAndStatement takes it last.
            List<ProblemCodeSet> cLookupList = GetProblemCodeAndStatementHelper.GetProblemCodeSet(Coding, string.Empty, string.Empty, string.Empty, string.Empty);
            List<string> cPossibleList = new List<string>();
            foreach (ProblemCodeSet cPCS in cLookupList)
                if (!cPossibleList.Contains(cPCS.sActivityPatrolCode))
                    cPossibleList.Add(cPCS.sActivityPatrolCode);

            List<ChoiceBoxItem> lcPossibleBoxes = new List<ChoiceBoxItem>();
            foreach (string sCode in cPossibleList)
            {
                for (int i = 0; i < ProblemStatementHelper.ActivityChoices.Count; ++i)
                {
                    string sCandidate = ProblemStatementHelper.ActivityChoices[i][2];
                    if (sCode == sCandidate)
                    {
                        ChoiceBoxItem cbox = new ChoiceBoxItem(ProblemStatementHelper.ActivityChoices[i][0], sCandidate, ProblemStatementHelper.ActivityChoices[i][1]); ;
                        lcPossibleBoxes.Add(cbox);
                    }
                }
            }
            lcPossibleBoxes.Sort(CompareChoiceBoxItem);

            int iNewIndex = 0;
            foreach (ChoiceBoxItem cbox in lcPossibleBoxes)
            {
                cmbActivity.Items.Add(cbox);
                if (cbox.CodeValue == ActivityCode)
                {
                    cmbActivity.SelectedIndex = iNewIndex;
                    continue;
                }
                iNewIndex++;
            }
        }

        /// <summary>
        /// Filtered by elevation and activity; offers the distinct sSAPObjectPartCode values and
        /// preselects ObjectCode.
        /// </summary>
        private void FillObjectChoices()
        {
            cmbObject.Items.Clear();
            cmbObject.DisplayMember = "DisplayValue";
            cmbObject.ValueMember = "CodeValue";

            List<ProblemCodeSet> cLookupList = GetProblemCodeAndStatementHelper.GetProblemCodeSet(Coding, ActivityCode, string.Empty, string.Empty, string.Empty);
            List<string> cPossibleList = new List<string>();
            foreach (ProblemCodeSet cPCS in cLookupList)
                if (!cPossibleList.Contains(cPCS.sSAPObjectPartCode))
                    cPossibleList.Add(cPCS.sSAPObjectPartCode);

            List<ChoiceBoxItem> lcPossibleBoxes = new List<ChoiceBoxItem>();
            foreach (string sCode in cPossibleList)
            {
                for (int i = 0; i < ProblemStatementHelper.ObjectChoices.Count; ++i)
                {
                    string sCandidate = ProblemStatementHelper.ObjectChoices[i][2];
                    if (sCode == sCandidate)
                    {
                        ChoiceBoxItem cbox = new ChoiceBoxItem(ProblemStatementHelper.ObjectChoices[i][0], sCandidate, ProblemStatementHelper.ObjectChoices[i][1]); ;
                        lcPossibleBoxes.Add(cbox);
                    }
                }
            }
            lcPossibleBoxes.Sort(CompareChoiceBoxItem);

            int iNewIndex = 0;
            foreach (ChoiceBoxItem cbox in lcPossibleBoxes)
            {
                cmbObject.Items.Add(cbox);
                if (cbox.CodeValue == ObjectCode)
                {
                    cmbObject.SelectedIndex = iNewIndex;
                    continue;
                }
                iNewIndex++;
            }
        }

        /// <summary>
        /// Filtered by elevation, activity and object; offers the distinct sSAPDamageCode values
        /// and preselects DamageCode.
        /// </summary>
        private void FillDamageChoices()
        {
            cmbDamage.Items.Clear();
            cmbDamage.DisplayMember = "DisplayValue";
            cmbDamage.ValueMember = "CodeValue";

            List<ProblemCodeSet> cLookupList = GetProblemCodeAndStatementHelper.GetProblemCodeSet(Coding, ActivityCode, ObjectCode, string.Empty, string.Empty);
            List<string> cPossibleList = new List<string>();
            foreach (ProblemCodeSet cPCS in cLookupList)
                if (!cPossibleList.Contains(cPCS.sSAPDamageCode))
                    cPossibleList.Add(cPCS.sSAPDamageCode);

            List<ChoiceBoxItem> lcPossibleBoxes = new List<ChoiceBoxItem>();
            foreach (string sCode in cPossibleList)
            {
                for (int i = 0; i < ProblemStatementHelper.DamageChoices.Count; ++i)
                {
                    string sCandidate = ProblemStatementHelper.DamageChoices[i][2];
                    if (sCode == sCandidate)
                    {
                        ChoiceBoxItem cbox = new ChoiceBoxItem(ProblemStatementHelper.DamageChoices[i][0], sCandidate, ProblemStatementHelper.DamageChoices[i][1]); ;
                        lcPossibleBoxes.Add(cbox);
                    }
                }
            }
            lcPossibleBoxes.Sort(CompareChoiceBoxItem);

            int iNewIndex = 0;
            foreach (ChoiceBoxItem cbox in lcPossibleBoxes)
            {
                cmbDamage.Items.Add(cbox);
                if (cbox.CodeValue == DamageCode)
                {
                    cmbDamage.SelectedIndex = iNewIndex;
                    continue;
                }
                iNewIndex++;
            }
        }

        /// <summary>
        /// Filtered by the four earlier codes; offers the distinct sSAPTaskCode values and
        /// preselects TaskCode.
        /// </summary>
        private void FillTaskCodeChoices()
        {
            cmbTask.Items.Clear();
            cmbTask.DisplayMember = "DisplayValue";
            cmbTask.ValueMember = "CodeValue";

            List<ProblemCodeSet> cLookupList = GetProblemCodeAndStatementHelper.GetProblemCodeSet(Coding, ActivityCode, ObjectCode, DamageCode, string.Empty);
            List<string> cPossibleList = new List<string>();
            foreach (ProblemCodeSet cPCS in cLookupList)
                if (!cPossibleList.Contains(cPCS.sSAPTaskCode))
                    cPossibleList.Add(cPCS.sSAPTaskCode);

            List<ChoiceBoxItem> lcPossibleBoxes = new List<ChoiceBoxItem>();
            foreach (string sCode in cPossibleList)
            {
                for (int i = 0; i < ProblemStatementHelper.TaskChoices.Count; ++i)
                {
                    string sCandidate = ProblemStatementHelper.TaskChoices[i][2];
                    if (sCode == sCandidate)
                    {
                        ChoiceBoxItem cbox = new ChoiceBoxItem(ProblemStatementHelper.TaskChoices[i][0], sCandidate, ProblemStatementHelper.TaskChoices[i][1]); ;
                        lcPossibleBoxes.Add(cbox);
                    }
                }
            }
            lcPossibleBoxes.Sort(CompareChoiceBoxItem);

            int iNewIndex = 0;
            foreach (ChoiceBoxItem cbox in lcPossibleBoxes)
            {
                cmbTask.Items.Add(cbox);
                if (cbox.CodeValue == TaskCode)
                {
                    cmbTask.SelectedIndex = iNewIndex;
                    continue;
                }
                iNewIndex++;
            }
        }

        /// <summary>
        /// Orders null items first, then compares display texts with string.CompareTo, a
        /// culture-sensitive comparison.
        /// </summary>
        private int CompareChoiceBoxItem(ChoiceBoxItem x, ChoiceBoxItem y)
        {
            if (x == null)
                return y == null ? 0 : -1;
            if (y == null)
                return 1;
            return x.DisplayValue.CompareTo(y.DisplayValue);
        }

        /// <summary>
        /// Starts both results at null, so any blank or whitespace code clears the shown statement
        /// and Problemcode. With all five present it uses the helper's out values and ignores its
        /// return value.
        /// </summary>
        private void CheckProblemStatement()
        {
            string sProblemCode = null; string sProblemStatement = null;

            if (!string.IsNullOrWhiteSpace(Coding) && !string.IsNullOrWhiteSpace(ActivityCode) &&
                !string.IsNullOrWhiteSpace(ObjectCode) && !string.IsNullOrWhiteSpace(DamageCode) &&
                !string.IsNullOrWhiteSpace(TaskCode))
                GetProblemCodeAndStatementHelper.GetProblemCodeAndStatement(Coding, ObjectCode, 
                    DamageCode, TaskCode, ActivityCode, out sProblemCode, out sProblemStatement);
            
            ProblemStatement = sProblemStatement;
            Problemcode = sProblemCode;
        }
#endregion
        /// <summary>
        /// Provides a convenient shorthand to set ReadOnly for the form controls from the 
        /// caller's perspective.
        /// </summary>
        /// <param name="bEnabled"> = !ReadOnly</param>
        private void SetEnabled(bool bEnabled)
        {
            txtComments.ReadOnly = !bEnabled;
            // Elevation and activity selectors are left untouched here; FillAllChoiceBoxes is what
            // disables them.
            cmbDamage.Enabled = cmbTask.Enabled = cmbObject.Enabled = bEnabled;
        }

        #region Nested Class

        /// <summary>
        /// An entry of the problem code combo boxes
        /// </summary>
        public class ChoiceBoxItem
        {
            private string m_sDisplayValue = string.Empty;
            /// <summary>
            /// Text shown for the item
            /// </summary>
            public string DisplayValue
            {
                get { return m_sDisplayValue; }
            }

            private string m_sCodeValue = string.Empty;
            /// <summary>
            /// Code of the item within its group
            /// </summary>
            public string CodeValue
            {
                get { return m_sCodeValue; }
            }

            private string m_CodeGroup = string.Empty;
            /// <summary>
            /// Group the code belongs to
            /// </summary>
            public string CodeGroup
            {
                get { return m_CodeGroup; }
            }

            /// <summary>
            /// Constructor for the choice box item class using provided values
            /// </summary>
            public ChoiceBoxItem(string sDisplayValue, string sCodeValue, string sCodeGroup)
            {
                // The three fields are set only here and exposed through getters, so an item never
                // changes after construction.
                m_sDisplayValue = sDisplayValue;
                m_sCodeValue = sCodeValue;
                m_CodeGroup = sCodeGroup;
            }

            /// <summary>
            /// Returns the same text as DisplayValue, so the combo box shows the same label whether
            /// it uses DisplayMember or ToString.
            /// </summary>
            public override string ToString()
            {
                return DisplayValue;
            }
        }
        #endregion

    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Obsaro.Tests.Licensing
{
    /// <summary>
    /// Answers the dialogs a licensing call opens, as a user would: each step waits for an open
    /// form of the given type, then acts on it. The call runs on its own UI thread; the forms seen
    /// are recorded as "Type" or, for message boxes, "MessageBoxForm:caption".
    /// </summary>
    public class DialogDriver
    {
        private readonly Queue<KeyValuePair<string, Action<Form>>> m_cSteps = new Queue<KeyValuePair<string, Action<Form>>>();
        public readonly List<string> Seen = new List<string>();

        public DialogDriver On(string sFormType, Action<Form> oAction)
        {
            m_cSteps.Enqueue(new KeyValuePair<string, Action<Form>>(sFormType, oAction));
            return this;
        }

        public static void SetText(Form oForm, string sName, string sText)
        {
            oForm.Controls.Find(sName, true)[0].Text = sText;
        }

        public static void Click(Form oForm, string sName)
        {
            ((Button)oForm.Controls.Find(sName, true)[0]).PerformClick();
        }

        public static void Close(Form oForm)
        {
            oForm.Close();
        }

        /// <summary>
        /// Runs the call with the steps answering its dialogs; a form no step expects, or a call
        /// still open after the steps and 30 s, is cancelled and fails the run.
        /// </summary>
        public T Run<T>(Func<T> oCall)
        {
            T oResult = default(T);
            Exception oError = null;
            bool bUnexpected = false;
            Thread oThread = new Thread(() =>
            {
                DateTime dtDeadline = DateTime.Now.AddSeconds(30);
                DateTime dtQuietUntil = DateTime.MinValue;
                System.Windows.Forms.Timer oTimer = new System.Windows.Forms.Timer();
                oTimer.Interval = 200;
                oTimer.Tick += (s, e) =>
                {
                    if (DateTime.Now < dtQuietUntil)
                        return;
                    Form oForm = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
                    if (oForm == null)
                        return;
                    string sType = oForm.GetType().Name;
                    if (m_cSteps.Count > 0 && m_cSteps.Peek().Key == sType)
                    {
                        Seen.Add(sType == "MessageBoxForm" ? sType + ":" + oForm.Text : sType);
                        m_cSteps.Dequeue().Value(oForm);
                        dtQuietUntil = DateTime.Now.AddMilliseconds(700);
                    }
                    else if (m_cSteps.Count == 0 || DateTime.Now > dtDeadline)
                    {
                        bUnexpected = true;
                        Seen.Add("unexpected " + sType);
                        oForm.DialogResult = DialogResult.Cancel;
                        oForm.Close();
                    }
                };
                oTimer.Start();
                try
                {
                    oResult = oCall();
                }
                catch (Exception oEx)
                {
                    oError = oEx;
                }
                oTimer.Dispose();
            });
            oThread.SetApartmentState(ApartmentState.STA);
            oThread.Start();
            oThread.Join();
            if (oError != null)
                throw new Exception("The licensing call threw", oError);
            if (bUnexpected || m_cSteps.Count > 0)
                throw new Exception("Dialogs seen: " + string.Join(", ", Seen) + "; steps left: " + m_cSteps.Count);
            return oResult;
        }
    }
}

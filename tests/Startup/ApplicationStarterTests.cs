/*
 * Tests ApplicationStarter by passing it to Application.Run and feeding scripted steps through a
 * timer, and tests its static CopyFiles on a temp tree. A fake IStartupFormManager answers the
 * starter's ShowMeatball prompts from a queue, counts them, and records which form it hands to
 * exit cleanup. A licensecontext.slf in the startup folder that was not there before the test is
 * deleted afterwards, while a file that already existed is left alone.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Obsaro.Startup;
using Xunit;

namespace Obsaro.Tests.Startup
{
    /// <summary>
    /// ApplicationStarter's form list and message loop, and its splash; runs under Xvfb.
    /// </summary>
    public class ApplicationStarterTests : IDisposable
    {
        private readonly string m_sLicenseFile = Path.Combine(Application.StartupPath, "licensecontext.slf");
        /// <summary>
        /// This is recorded at construction so Dispose deletes only a file that appeared during the
        /// test.
        /// </summary>
        private readonly bool m_bHadLicenseFile;

        public ApplicationStarterTests()
        {
            m_bHadLicenseFile = File.Exists(m_sLicenseFile);
        }

        public void Dispose()
        {
            if (!m_bHadLicenseFile && File.Exists(m_sLicenseFile))
            {
                File.Delete(m_sLicenseFile);
            }
        }

        private class FormManager : IStartupFormManager
        {
            /// <summary>
            /// Each prompt dequeues one answer. A prompt with nothing queued makes Dequeue throw
            /// InvalidOperationException, which fails the test.
            /// </summary>
            public Queue<Func<DialogResult>> Answers = new Queue<Func<DialogResult>>();
            public int Meatballs;
            public Form CleanedUp;

            public DialogResult ShowMeatball(bool bIsLastFormClosed)
            {
                Meatballs++;
                // The answer is a delegate so it can act, for example add a form, at the moment
                // the starter asks and before the result is returned.
                return Answers.Dequeue()();
            }

            public void PerformExitCleanup(Form oLastForm)
            {
                CleanedUp = oLastForm;
            }
        }

        /// <summary>
        /// Runs the starter's message loop, taking one step every 200 ms. True when the starter
        /// ended the loop itself, false when it was still running 10 s after the last step.
        /// </summary>
        private static bool Run(ApplicationStarter oStarter, params Action[] aSteps)
        {
            int nStep = 0;
            bool bTimedOut = false;
            DateTime oDeadline = DateTime.MaxValue;
            // A WinForms Timer ticks on the UI thread inside Application.Run, so steps can touch
            // forms directly.
            using (Timer oTimer = new Timer { Interval = 200 })
            {
                // One step runs per 200 ms tick. After the last step the deadline becomes 10 s
                // later, and a tick past it forces ExitThread and marks a timeout. With no steps
                // the deadline stays MaxValue, so only the starter can end the loop.
                oTimer.Tick += delegate
                {
                    if (nStep < aSteps.Length)
                    {
                        aSteps[nStep++]();
                        oDeadline = DateTime.Now.AddSeconds(10);
                    }
                    else if (DateTime.Now > oDeadline)
                    {
                        bTimedOut = true;
                        oStarter.ExitThread();
                    }
                };
                oTimer.Start();
                Application.Run(oStarter);
            }
            return !bTimedOut;
        }

        [Fact]
        public void LastFormClosed_AndManagerCancels_CleansUpAndExits()
        {
            FormManager oManager = new FormManager();
            oManager.Answers.Enqueue(() => DialogResult.Cancel);
            ApplicationStarter oStarter = new ApplicationStarter(null, oManager);
            Form oFirst = new Form(), oSecond = new Form();
            oStarter.AddForm(oFirst);
            oStarter.AddForm(oSecond);
            int nFormsAfterFirst = -1;

            // Steps run 200 ms apart: close the first form, count the remaining forms (expected
            // 1), then close the second. Closing the last form triggers one prompt, and Cancel
            // leads to cleanup of the second form and exit.
            bool bEnded = Run(oStarter, () => oFirst.Close(), () => nFormsAfterFirst = oStarter.Forms.Count, () => oSecond.Close());

            Assert.True(bEnded);
            Assert.Equal(1, nFormsAfterFirst);
            Assert.Equal(1, oManager.Meatballs);
            Assert.Same(oSecond, oManager.CleanedUp);
            Assert.Empty(oStarter.Forms);
        }

        [Fact]
        public void LastFormClosed_AndManagerOpensAnother_KeepsRunningUntilThatOneCloses()
        {
            FormManager oManager = new FormManager();
            ApplicationStarter oStarter = new ApplicationStarter(null, oManager);
            Form oFirst = new Form(), oNext = new Form();
            // The first answer adds a new form and returns OK, so the loop keeps running. Closing
            // that form prompts again, and the queued Cancel ends the loop, giving two prompts in
            // total.
            oManager.Answers.Enqueue(() => { oStarter.AddForm(oNext); return DialogResult.OK; });
            oManager.Answers.Enqueue(() => DialogResult.Cancel);
            oStarter.AddForm(oFirst);

            bool bEnded = Run(oStarter, () => oFirst.Close(), () => oNext.Close());

            Assert.True(bEnded);
            Assert.Equal(2, oManager.Meatballs);
            Assert.Same(oNext, oManager.CleanedUp);
        }

        [Fact]
        public void Splash_ShowsTheImage_FadesIn_AndClosingItAloneDoesNotExit()
        {
            FormManager oManager = new FormManager();
            oManager.Answers.Enqueue(() => DialogResult.Cancel);
            Bitmap oImage = new Bitmap(16, 16);
            ApplicationStarter oStarter = new ApplicationStarter(oImage, oManager);
            // With an image, the starter's Forms list starts with a SplashForm whose first control
            // is a PictureBox showing that image.
            SplashForm oSplash = (SplashForm)oStarter.Forms[0];
            Image oShown = ((PictureBox)oSplash.Controls[0]).Image;
            Form oMain = new Form();
            double dStartOpacity = oSplash.Opacity, dFadedOpacity = -1;
            int nFormsAfterSplash = -1, nMeatballsAfterSplash = -1;
            Action oWait = delegate { };

            // Seven empty steps give the splash about 1.4 s (7 × 200 ms) to fade in before opacity
            // is read. CloseSplash follows, then the counts are taken and a main form is added,
            // and closing that form ends the run.
            bool bEnded = Run(oStarter, oWait, oWait, oWait, oWait, oWait, oWait, oWait,
                () => dFadedOpacity = oSplash.Opacity,
                () => oStarter.CloseSplash(),
                () => { nFormsAfterSplash = oStarter.Forms.Count; nMeatballsAfterSplash = oManager.Meatballs; oStarter.AddForm(oMain); },
                () => oMain.Close());

            Assert.Same(oImage, oShown);
            // Opacity goes from 0 to 1, compared to three decimals. Closing the splash leaves zero
            // forms yet causes no prompt and no exit; the later main form is the one cleaned up.
            Assert.Equal(0, dStartOpacity);
            Assert.Equal(1, dFadedOpacity, 3);
            Assert.Equal(0, nFormsAfterSplash);
            Assert.Equal(0, nMeatballsAfterSplash);
            Assert.True(bEnded);
            Assert.Same(oMain, oManager.CleanedUp);
        }

        [Theory]
        [InlineData(false, "old")]
        [InlineData(true, "new")]
        public void CopyFiles_KeepsExistingFiles_UnlessAskedAndTheSourceIsNewer(bool bOverwriteIfNewer, string sExpected)
        {
            // Each case gets its own tree, deleted in finally even when an assertion fails.
            string sRoot = Path.Combine(Path.GetTempPath(), "Startup" + Guid.NewGuid().ToString("N"));
            string sSource = Path.Combine(sRoot, "src", "sub"), sTarget = Path.Combine(sRoot, "dst", "sub");
            try
            {
                Directory.CreateDirectory(sSource);
                Directory.CreateDirectory(sTarget);
                File.WriteAllText(Path.Combine(sSource, "a.txt"), "new");
                File.WriteAllText(Path.Combine(sSource, "b.txt"), "added");
                File.WriteAllText(Path.Combine(sTarget, "a.txt"), "old");
                // The target a.txt is made an hour older, so the source copy counts as newer.
                File.SetLastWriteTimeUtc(Path.Combine(sTarget, "a.txt"), DateTime.UtcNow.AddHours(-1));

                // The copy starts at the parent folders, so it must descend into sub. b.txt has no
                // target copy and is added in both cases, while a.txt is replaced only when
                // bOverwriteIfNewer is true.
                ApplicationStarter.CopyFiles(Path.Combine(sRoot, "src"), Path.Combine(sRoot, "dst"), bOverwriteIfNewer);

                Assert.Equal(sExpected, File.ReadAllText(Path.Combine(sTarget, "a.txt")));
                Assert.Equal("added", File.ReadAllText(Path.Combine(sTarget, "b.txt")));
            }
            finally
            {
                Directory.Delete(sRoot, true);
            }
        }
    }
}

using System;
using System.Collections.Generic;
using Obsaro.Util;

namespace Obsaro.F6.Reporting.Services.Data
{
    /// <summary>
    /// One labelled set of notes (the PDF form of a relay, plan or test note) kept for the notes
    /// pages of a report.
    /// </summary>
    public class NotesInfo
    {
        public string Label { get; set; }
        public byte[] Notes { get; set; }

        public static List<NotesInfo> MakeNotesInfo(string sLabel, byte[] abNotes)
        {
            return new List<NotesInfo> { new NotesInfo { Label = sLabel, Notes = abNotes } };
        }

        public static List<NotesInfo> MakeDualNotesInfo(string sLabel1, string sLabel2, byte[] abNotes1, byte[] abNotes2)
        {
            return new List<NotesInfo>
            {
                new NotesInfo { Label = sLabel1, Notes = abNotes1 },
                new NotesInfo { Label = sLabel2, Notes = abNotes2 }
            };
        }

        /// <summary>
        /// One page per notes entry that holds text; empty notes give no page.
        /// </summary>
        public static List<NotesPage> GetNotesPages(List<NotesInfo> cNotesInfos)
        {
            List<NotesPage> cPages = new List<NotesPage>();
            foreach (NotesInfo oInfo in cNotesInfos)
            {
                string sText = String.Join(Environment.NewLine, RtfHelper.PdfToText(oInfo.Notes)).Trim();
                if (sText.Length > 0)
                    cPages.Add(new NotesPage { Label = oInfo.Label, Text = sText });
            }
            return cPages;
        }

        public static List<NotesPage> GetNotesPages(string sLabel1, string sLabel2, byte[] abNotes1, byte[] abNotes2)
        {
            return GetNotesPages(MakeDualNotesInfo(sLabel1, sLabel2, abNotes1, abNotes2));
        }
    }
}

namespace Obsaro.F6.Reporting.Services.Data
{
    /// <summary>
    /// A notes page of a report: the label of the notes and their text.
    /// </summary>
    public class NotesPage
    {
        public string Label { get; set; }
        public string Text { get; set; }
    }
}

namespace Obsaro.F6.Model
{
    public enum ENotesRepresentation
    {
        RTF = 0,
        PDF = 1,
        Docx = 2
    }
}

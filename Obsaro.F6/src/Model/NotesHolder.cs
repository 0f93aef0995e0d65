/*
 * Stores one copy of a relay's notes and hands it out in RTF, PDF or Docx form. The static
 * Relay.NotesDeserializationMode decides the stored form: RTF text is kept in m_sNotesRTF, and PDF
 * or Docx bytes in m_abNotesBinary. Each setter converts its incoming form into the stored form.
 * Each getter converts the stored form into its own form through RtfHelper, but only when its form
 * equals Relay.NotesSerializationMode; otherwise it returns null. Both modes therefore have to be
 * set before notes are loaded and kept unchanged while they are read.
 */
using System.Xml.Serialization;
using Obsaro.Util;

namespace Obsaro.F6.Model
{
  /// <summary>
  /// Holds notes and converts them between the RTF, PDF and Docx representations.
  /// </summary>
  public class NotesHolder
  {
    #region Members

    private string m_sNotesRTF;
    private byte[] m_abNotesBinary;

    #endregion

    #region Public Properties

    /// <summary>
    /// Gives raw access to the byte field with no conversion; the setters leave this field
    /// unchanged while RTF is the stored form.
    /// </summary>
    public byte[] Binary
    {
        get
        {
            return m_abNotesBinary;
        }
        set
        {
            m_abNotesBinary = value;
        }
    }



    internal string RTFNotes
        {
            get
            {
                return (string)GetNotesForSerialization(ENotesRepresentation.RTF);
            }
            set
            {
                SetNotesFromDeserialization(value, ENotesRepresentation.RTF);
            }
	    }

    internal byte[] PDFNotes
    {
        get
        {
            return (byte[])GetNotesForSerialization(ENotesRepresentation.PDF);
        }
        set
        {
            SetNotesFromDeserialization(value, ENotesRepresentation.PDF);
        }
    }

    internal byte[] DocxNotes
    {
        get
        {
            return (byte[])GetNotesForSerialization(ENotesRepresentation.Docx);
        }
        set
        {
            SetNotesFromDeserialization(value, ENotesRepresentation.Docx);
        }
    }

    /// <summary>
    /// Returns a string for RTF and a byte array for PDF or Docx, to match the casts made by the
    /// three getters.
    /// </summary>
    private object GetNotesForSerialization(ENotesRepresentation eMode)
    {
        // Make sure the mode to desired mode of serialization is the same as the deserialization case.
        // The F6 model supports sending back the notes here, after changing them outside the model library,
        // but it doesn't cause any conversion to consider the incoming notes data serialization mode.
        if (Relay.NotesSerializationMode != eMode)
            return null;

        // The outer switch picks the requested form and the inner switch the stored form. A
        // matching pair returns the field as it is, and any other pair is converted; for example,
        // with Docx stored and PDF requested, the result is RtfHelper.DocxToPdf of the stored
        // bytes.
        switch (eMode)
        {
            case ENotesRepresentation.RTF:
            {
                switch (Relay.NotesDeserializationMode)
                {
                    case ENotesRepresentation.PDF:
                        return RtfHelper.PdfToRtf(m_abNotesBinary);

                    case ENotesRepresentation.Docx:
                        return RtfHelper.DocxToRtf(m_abNotesBinary);

                    case ENotesRepresentation.RTF:
                        return m_sNotesRTF;

                }
                // A stored form outside the three cases falls through to here, and the method
                // returns null.
                break;
            }
            
            case ENotesRepresentation.PDF:
            {
                switch (Relay.NotesDeserializationMode)
                {
                    case ENotesRepresentation.PDF:
                        return m_abNotesBinary;

                    case ENotesRepresentation.Docx:
                        return RtfHelper.DocxToPdf(m_abNotesBinary);

                    case ENotesRepresentation.RTF:
                        return RtfHelper.RtfToPdf(m_sNotesRTF);

                }

                break;
            }

            case ENotesRepresentation.Docx:
            {
                switch (Relay.NotesDeserializationMode)
                {
                    case ENotesRepresentation.PDF:
                        return RtfHelper.PdfToDocx(m_abNotesBinary);

                    case ENotesRepresentation.Docx:
                        return m_abNotesBinary;

                    case ENotesRepresentation.RTF:
                        return RtfHelper.RtfToDocx(m_sNotesRTF);
                }

                break;
            }

            // A requested form outside the three cases also ends with null.
            default:
                        break;
        }

        return null;
    }

    /// <summary>
    /// oValue must be a string when eMode is RTF and a byte array otherwise, because the casts
    /// below throw InvalidCastException for any other type.
    /// </summary>
    private void SetNotesFromDeserialization(object oValue, ENotesRepresentation eMode)
    {
        switch (eMode)
        {
            case ENotesRepresentation.RTF:
            {
                // For PDF or Docx storage, the incoming RTF text is converted into bytes and
                // m_sNotesRTF is left unchanged.
                switch (Relay.NotesDeserializationMode)
                {
                    case ENotesRepresentation.PDF:
                        m_abNotesBinary = RtfHelper.RtfToPdf(((string)oValue));
                        break;

                    case ENotesRepresentation.Docx:
                        m_abNotesBinary = RtfHelper.RtfToDocx(((string)oValue));
                        break;

                    case ENotesRepresentation.RTF:
                        m_sNotesRTF = (string)oValue;
                        break;

                    default:
                        break;
                }
                break;
        }
            
            // Incoming PDF bytes are kept as they are when PDF is the stored form and converted
            // otherwise, so the field always holds the stored form.
            case ENotesRepresentation.PDF:
            {
                switch (Relay.NotesDeserializationMode)
                {
                    case ENotesRepresentation.PDF:
                        m_abNotesBinary = (byte[])oValue;
                        break;

                    case ENotesRepresentation.Docx:
                        m_abNotesBinary = RtfHelper.PdfToDocx(((byte[])oValue));
                        break;

                    case ENotesRepresentation.RTF:
                        m_sNotesRTF = RtfHelper.PdfToRtf(((byte[])oValue));
                        break;

                    default:
                        break;
                }

                break;
            }

            case ENotesRepresentation.Docx:
            {
                switch (Relay.NotesDeserializationMode)
                {
                    case ENotesRepresentation.PDF:
                        m_abNotesBinary = RtfHelper.DocxToPdf(((byte[])oValue));
                        break;

                    case ENotesRepresentation.Docx:
                        m_abNotesBinary = (byte[])oValue;
                        break;

                    case ENotesRepresentation.RTF:
                        m_sNotesRTF = RtfHelper.DocxToRtf(((byte[])oValue));
                        break;

                    default:
                        break;
                }

                break;
            }
        }
    }

    #endregion
  }
}

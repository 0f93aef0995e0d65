// Stand-in for Syncfusion.Pdf.Interactive.PdfField (Essential PDF): the base of a form's fields.
namespace Syncfusion.Pdf.Interactive
{
	public abstract class PdfField
	{
		public abstract string Name { get; }

		/// <summary>When set, saving draws the field's value into its page and takes the field out of the form.</summary>
		public bool Flatten { get; set; }
	}
}

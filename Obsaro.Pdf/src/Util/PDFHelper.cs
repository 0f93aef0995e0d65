using System.Linq;
using System.Text;
using O2S.Components.PDFView4NET.Forms;

namespace Obsaro.Pdf.Util
{
    public class PDFHelper
    {
        /// <summary>
        /// Items are joined by commas, and Value is shown only when it is non-blank and differs
        /// from Name. Items A=A and B=2 give "A,B:2"; an empty list gives "".
        /// </summary>
        public static string FormatChoices(PDFListField oField)
        {
            var oStringBuilder = new StringBuilder();
            var bFirst = true;
            foreach (var oListItem in oField.Items)
            {
                if (!bFirst)
                    oStringBuilder.Append(",");
                if (!string.IsNullOrWhiteSpace(oListItem.Value) && oListItem.Value != oListItem.Name)
                    oStringBuilder.AppendFormat("{0}:{1}", oListItem.Name, oListItem.Value);
                else
                    oStringBuilder.Append(oListItem.Name);
                bFirst = false;
            }

            return oStringBuilder.ToString();
        }
    }
}

/*
 * Describes how one nameplate field is shown and edited. The detailed constructor turns raw values
 * into typed layout data: it infers DataType from the field name, maps the dropdown number to the
 * enum, splits a build-order string into column and row, and turns an empty display order into -1.
 * When a source column is given, it also creates a NameplateMetaDataContextDependent holding that
 * column and an empty list of contextual choice lists. Both parameterless constructors leave every
 * field at its default.
 */
using System.Collections.Generic;
using Obsaro.Metadata;

namespace Protection.Web.Interface.Classes
{
    public class NameplateMetaData
    {
        public long Id;

        public string FieldName;
        public string DataType;
        public string DisplayLabel;
        public DropDownEdit DropDownEdit;
        public bool Visible;
        public bool Required;
        public int DisplayColumn;
        public int DisplayRow;
        public int DisplayOrder;
        public string TabName;
        public string PsCode;
        public string PsName;
        public string SourceColumn;

        public List<string> ContextIndependentChoiceList;
        public NameplateMetaDataContextDependent ContextDependentChoiceList;

        public NameplateMetaData() { }

        public NameplateMetaData(long id, string fieldName, string displayLabel, int dropDownEdit, bool visible, bool required, string buildOrder, string tabName,
                                 string sourceColumn, string displayOrder, string psCode, string psName)
        {
            Id = id;
            FieldName = fieldName;
            // Any field name containing _DATE or UPDATED_ON is typed as date, and every other name
            // as string; for example, SERVICE_DATE gives date. The match is case-sensitive, and a
            // null fieldName throws here.
            DataType = fieldName.Contains("_DATE") || fieldName.Contains("UPDATED_ON") ? "date" : "string";
            DisplayLabel = displayLabel;            
            // Enum.Parse on the number's text returns the member with that value; a number with no
            // defined member still parses and is kept as an undefined value.
            DropDownEdit = (DropDownEdit)System.Enum.Parse(typeof(DropDownEdit), dropDownEdit.ToString());
            Visible = visible;
            Required = required;
            // The first character of buildOrder is the column and the rest is the row, so "312"
            // gives column 3 and row 12. An empty or one-character string, or one with non-digits,
            // throws.
            DisplayColumn = int.Parse(buildOrder.Substring(0, 1));
            DisplayRow = int.Parse(buildOrder.Substring(1, buildOrder.Length - 1));
            // A null or empty display order becomes -1; any other text must parse as an integer or
            // this throws.
            DisplayOrder = !string.IsNullOrEmpty(displayOrder) ? int.Parse(displayOrder) : -1;
            TabName = tabName;
            PsCode = psCode;
            PsName = psName;            
            SourceColumn = sourceColumn;
            // Without a source column, ContextDependentChoiceList stays null, so readers must
            // check for null before use.
            if (!string.IsNullOrEmpty(sourceColumn))
            {
                ContextDependentChoiceList = new NameplateMetaDataContextDependent(sourceColumn);
            }
        }
    }

    public class NameplateMetaDataContextDependent
    {
        public string SourceColumn;
        public List<ContextualChoiceList> ContextualChoiceLists;

        public NameplateMetaDataContextDependent(string sourceColumn)
        {
            SourceColumn = sourceColumn;
            ContextualChoiceLists = new List<ContextualChoiceList>();
        }

        public NameplateMetaDataContextDependent() { }
    }
}

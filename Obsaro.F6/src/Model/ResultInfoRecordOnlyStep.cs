using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// A RecordOnly Step does not have any measured results associated with it
	/// </summary>
	public class ResultInfoRecordOnlyStep : ResultInfoBase
	{
	}
}

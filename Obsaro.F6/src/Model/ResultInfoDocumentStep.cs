/*
 * Result type for a document step; it adds nothing to the base result.
 */
namespace Obsaro.F6.Model
{
	public class ResultInfoDocumentStep : ResultInfoBase
	{
	}
}

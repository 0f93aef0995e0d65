/*
 * Carries an XML string tagged with an id, a parent id, an order, and a version and database id.
 */
using System;

namespace Obsaro.F6.IO
{
	public class IdentifiedAndVersionedXmlString
	{
	  public Guid Id { get; set; }
	  public Guid ParentId { get; set; }
	  public int Order { get; set; }
	  public string PsWebVersion { get; set; }
	  public Guid PsWebDatabaseId { get; set; }
	  public string Xml { get; set; }
	}
}

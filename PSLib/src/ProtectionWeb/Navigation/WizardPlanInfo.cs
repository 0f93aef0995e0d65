namespace Obsaro.PSLib.ProtectionWeb.Navigation
{
	/// <summary>
	/// A test-plan wizard template kept on the ProtectionWeb server: its file, metadata, the
	/// database holding it, who created, updated and last downloaded it and when. Filled by
	/// DataContractSerializer from the service's answers.
	/// </summary>
	[global::System.Runtime.Serialization.DataContractAttribute(Name="WizardPlanInfo", Namespace="http://schemas.datacontract.org/2004/07/Obsaro.ProtectionWeb.Service.Classes")]
	[global::System.SerializableAttribute()]
	public class WizardPlanInfo
	{
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public System.Guid Id { get; set; }

		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string Filename { get; set; }

		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string Metadata { get; set; }

		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string DatabaseName { get; set; }

		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string CreatedBy { get; set; }

		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public System.DateTime CreatedDate { get; set; }

		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string UpdatedBy { get; set; }

		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public System.DateTime UpdatedDate { get; set; }

		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string LastDownloadBy { get; set; }

		/// <summary>Null while the template was never downloaded.</summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public System.DateTime? LastDownloadDate { get; set; }
	}
}

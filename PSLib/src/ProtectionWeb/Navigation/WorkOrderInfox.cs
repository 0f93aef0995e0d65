/*
 * Holds work orders, their items and retest plans as data contracts that DataContractSerializer
 * reads and writes by the name and namespace given in each class attribute. WorkOrderInfo carries
 * an array of WorkOrderItemInfo, and each WorkOrderItemInfo nests DeviceInfo and TestPlanInfo
 * objects, so one serializer pass writes the whole tree. All four classes follow one pattern. The
 * serializer goes through the DataMember properties; each setter stores a value only when it
 * differs from the current one and then calls that class's RaisePropertyChanged; and ExtensionData
 * keeps incoming members the class does not declare. No state is shared between instances and no
 * call order is required; listeners subscribe to PropertyChanged on the object they watch.
 */
namespace Obsaro.PSLib.ProtectionWeb.Navigation
{
	/// <summary>
	/// Serialized under the contract name WorkOrderCreateInfo in a namespace ending in
	/// Service.Classes, unlike WorkOrderInfo and WorkOrderItemInfo, which use one ending in Common.
	/// The serializer matches incoming XML by this exact name and namespace pair, so renaming the
	/// class is harmless, but editing either attribute value stops it reading data written under
	/// the old pair. DebuggerStepThrough makes the debugger step over these accessors rather than
	/// into them.
	/// </summary>
	[global::System.Diagnostics.DebuggerStepThroughAttribute()]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	[global::System.Runtime.Serialization.DataContractAttribute(Name="WorkOrderCreateInfo", Namespace="http://schemas.datacontract.org/2004/07/Obsaro.ProtectionWeb.Service.Classes")]
	[global::System.SerializableAttribute()]
	public class WorkOrderCreateInfo : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
		
		/// <summary>
		/// Holds members found in incoming data that this contract does not declare, so writing the
		/// object back out includes them again. NonSerialized keeps it out of the separate binary
		/// serialization that SerializableAttribute enables, so that path does not carry this extra
		/// data.
		/// </summary>
		[global::System.NonSerializedAttribute()]
		private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
		
		/// <summary>
		/// OptionalField lets binary deserialization accept a stream that lacks this field, leaving
		/// it false. The contract serializer likewise leaves it false when the element is absent,
		/// because the DataMember sets no IsRequired.
		/// </summary>
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private bool WorkOrderExistsField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private System.Guid WorkOrderIdField;
		
		/// <summary>
		/// Implements IExtensibleDataObject; the serializer reads and writes it directly, and
		/// Browsable(false) hides it from property grids. Its setter raises no change notification,
		/// unlike the data members below.
		/// </summary>
		[global::System.ComponentModel.BrowsableAttribute(false)]
		public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
			get {
				return this.extensionDataField;
			}
			set {
				this.extensionDataField = value;
			}
		}
		
		/// <summary>
		/// DataMember sits on the property, not the field, so the serializer goes through this
		/// getter and setter. With no Order given, members are written in alphabetical order, which
		/// puts WorkOrderExists before WorkOrderId.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public bool WorkOrderExists {
			get {
				return this.WorkOrderExistsField;
			}
			set {
				// Writes and notifies only on a real change: setting true twice in a row raises
				// PropertyChanged once. A freshly created instance has no subscribers, so values
				// applied during deserialization notify nobody.
				if ((this.WorkOrderExistsField.Equals(value) != true)) {
					this.WorkOrderExistsField = value;
					this.RaisePropertyChanged("WorkOrderExists");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.Guid WorkOrderId {
			get {
				return this.WorkOrderIdField;
			}
			set {
				// Guid compares by value, so assigning a different Guid instance with the same 128
				// bits is ignored. When the element is missing, this stays Guid.Empty.
				if ((this.WorkOrderIdField.Equals(value) != true)) {
					this.WorkOrderIdField = value;
					this.RaisePropertyChanged("WorkOrderId");
				}
			}
		}
		
		/// <summary>
		/// Subscribers receive the property name from RaisePropertyChanged, one event per changed
		/// property; nothing in the class subscribes to it itself.
		/// </summary>
		public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Shared by every setter in this class. The string passed must match the property name
		/// exactly, because listeners look the property up by that name; a mismatch leaves
		/// listeners for the real property without an update.
		/// </summary>
		protected void RaisePropertyChanged(string propertyName) {
			// Copying the delegate to a local first means a handler removed on another thread
			// between the null check and the call cannot turn the invocation into a
			// NullReferenceException.
			global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
			if ((propertyChanged != null)) {
				propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
	}
}


namespace Obsaro.PSLib.ProtectionWeb.Navigation
{
	/// <summary>
	/// One work order, exchanged under the contract name WorkOrderInfo. Its WorkOrderItems array
	/// nests WorkOrderItemInfo records, which the serializer writes inside this element in the same
	/// pass.
	/// </summary>
	[global::System.Diagnostics.DebuggerStepThroughAttribute()]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	[global::System.Runtime.Serialization.DataContractAttribute(Name="WorkOrderInfo", Namespace="http://schemas.datacontract.org/2004/07/Obsaro.ProtectionWeb.Common")]
	[global::System.SerializableAttribute()]
	public class WorkOrderInfo : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
		
		[global::System.NonSerializedAttribute()]
		private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
		
		/// <summary>
		/// Nullable members keep an absent value apart from a default one: null here means unset.
		/// The non-nullable CreatedDate below cannot express absence and comes back as
		/// DateTime.MinValue when its element is missing.
		/// </summary>
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private System.Nullable<System.Guid> AssignedToField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private string AssignedUserNameField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private string CommentsField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private System.Nullable<System.DateTime> CompletedDateField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private string CreatedByField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private System.DateTime CreatedDateField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private string CreatedUserNameField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private string DescriptionField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private System.Nullable<System.DateTime> DueDateField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private bool HasDeviceField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private string ObjectDataField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private string ReasonCodeField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private System.Guid WorkOrderIdField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private Obsaro.PSLib.ProtectionWeb.Navigation.WorkOrderItemInfo[] WorkOrderItemsField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private string WorkOrderNumberField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private Obsaro.F6.Model.EWorkOrderStatus WorkOrderStatusField;
		
		/// <summary>
		/// Round-trips undeclared members just as in WorkOrderCreateInfo. Code that copies a
		/// WorkOrderInfo property by property without carrying this value drops those members.
		/// </summary>
		[global::System.ComponentModel.BrowsableAttribute(false)]
		public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
			get {
				return this.extensionDataField;
			}
			set {
				this.extensionDataField = value;
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public System.Nullable<System.Guid> AssignedTo {
			get {
				return this.AssignedToField;
			}
			set {
				// Nullable<Guid>.Equals returns true when both sides are null or both hold equal
				// Guids, so null over null and the same Guid again are no-ops. Only null to a
				// value, a value to null or a different Guid stores and notifies.
				if ((this.AssignedToField.Equals(value) != true)) {
					this.AssignedToField = value;
					this.RaisePropertyChanged("AssignedTo");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string AssignedUserName {
			get {
				return this.AssignedUserNameField;
			}
			set {
				// Strings are compared by reference, not content. Assigning a different string
				// instance with the same text still stores it and raises PropertyChanged, while
				// assigning the same instance, or null over null, does nothing. Every string
				// member in these classes follows this rule.
				if ((object.ReferenceEquals(this.AssignedUserNameField, value) != true)) {
					this.AssignedUserNameField = value;
					this.RaisePropertyChanged("AssignedUserName");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string Comments {
			get {
				return this.CommentsField;
			}
			set {
				if ((object.ReferenceEquals(this.CommentsField, value) != true)) {
					this.CommentsField = value;
					this.RaisePropertyChanged("Comments");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public System.Nullable<System.DateTime> CompletedDate {
			get {
				return this.CompletedDateField;
			}
			set {
				// DateTime equality compares ticks only, so a value that differs just in
				// DateTimeKind counts as equal. In that case the old value, with its old Kind,
				// stays stored and no event fires.
				if ((this.CompletedDateField.Equals(value) != true)) {
					this.CompletedDateField = value;
					this.RaisePropertyChanged("CompletedDate");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string CreatedBy {
			get {
				return this.CreatedByField;
			}
			set {
				if ((object.ReferenceEquals(this.CreatedByField, value) != true)) {
					this.CreatedByField = value;
					this.RaisePropertyChanged("CreatedBy");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public System.DateTime CreatedDate {
			get {
				return this.CreatedDateField;
			}
			set {
				// Uses the same tick-only comparison as CompletedDate. For example, setting a
				// Local time over a Utc time with identical ticks keeps the Utc value.
				if ((this.CreatedDateField.Equals(value) != true)) {
					this.CreatedDateField = value;
					this.RaisePropertyChanged("CreatedDate");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string CreatedUserName {
			get {
				return this.CreatedUserNameField;
			}
			set {
				if ((object.ReferenceEquals(this.CreatedUserNameField, value) != true)) {
					this.CreatedUserNameField = value;
					this.RaisePropertyChanged("CreatedUserName");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string Description {
			get {
				return this.DescriptionField;
			}
			set {
				if ((object.ReferenceEquals(this.DescriptionField, value) != true)) {
					this.DescriptionField = value;
					this.RaisePropertyChanged("Description");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public System.Nullable<System.DateTime> DueDate {
			get {
				return this.DueDateField;
			}
			set {
				if ((this.DueDateField.Equals(value) != true)) {
					this.DueDateField = value;
					this.RaisePropertyChanged("DueDate");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public bool HasDevice {
			get {
				return this.HasDeviceField;
			}
			set {
				if ((this.HasDeviceField.Equals(value) != true)) {
					this.HasDeviceField = value;
					this.RaisePropertyChanged("HasDevice");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string ObjectData {
			get {
				return this.ObjectDataField;
			}
			set {
				if ((object.ReferenceEquals(this.ObjectDataField, value) != true)) {
					this.ObjectDataField = value;
					this.RaisePropertyChanged("ObjectData");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string ReasonCode {
			get {
				return this.ReasonCodeField;
			}
			set {
				if ((object.ReferenceEquals(this.ReasonCodeField, value) != true)) {
					this.ReasonCodeField = value;
					this.RaisePropertyChanged("ReasonCode");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public System.Guid WorkOrderId {
			get {
				return this.WorkOrderIdField;
			}
			set {
				if ((this.WorkOrderIdField.Equals(value) != true)) {
					this.WorkOrderIdField = value;
					this.RaisePropertyChanged("WorkOrderId");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public Obsaro.PSLib.ProtectionWeb.Navigation.WorkOrderItemInfo[] WorkOrderItems {
			get {
				return this.WorkOrderItemsField;
			}
			set {
				// Only replacing the array reference notifies. Changing an element or its contents
				// in place raises no PropertyChanged for WorkOrderItems, and assigning null over
				// null is a no-op.
				if ((object.ReferenceEquals(this.WorkOrderItemsField, value) != true)) {
					this.WorkOrderItemsField = value;
					this.RaisePropertyChanged("WorkOrderItems");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string WorkOrderNumber {
			get {
				return this.WorkOrderNumberField;
			}
			set {
				if ((object.ReferenceEquals(this.WorkOrderNumberField, value) != true)) {
					this.WorkOrderNumberField = value;
					this.RaisePropertyChanged("WorkOrderNumber");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public Obsaro.F6.Model.EWorkOrderStatus WorkOrderStatus {
			get {
				return this.WorkOrderStatusField;
			}
			set {
				// Enum Equals compares the underlying values, so setting the current status again
				// is ignored. A field never set holds the enum's zero value.
				if ((this.WorkOrderStatusField.Equals(value) != true)) {
					this.WorkOrderStatusField = value;
					this.RaisePropertyChanged("WorkOrderStatus");
				}
			}
		}
		
		public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Follows the same pattern as in WorkOrderCreateInfo: the local copy of the delegate keeps
		/// the null check valid against a concurrent unsubscribe.
		/// </summary>
		protected void RaisePropertyChanged(string propertyName) {
			global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
			if ((propertyChanged != null)) {
				propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
	}
}


namespace Obsaro.PSLib.ProtectionWeb.Navigation
{
	/// <summary>
	/// One item within a work order, serialized as WorkOrderItemInfo in the same Common namespace
	/// as WorkOrderInfo. Its DeviceInfo and TestPlanInfo members hold further objects of those
	/// types, which are written inside this element.
	/// </summary>
	[global::System.Diagnostics.DebuggerStepThroughAttribute()]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	[global::System.Runtime.Serialization.DataContractAttribute(Name="WorkOrderItemInfo", Namespace="http://schemas.datacontract.org/2004/07/Obsaro.ProtectionWeb.Common")]
	[global::System.SerializableAttribute()]
	public class WorkOrderItemInfo : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
		
		[global::System.NonSerializedAttribute()]
		private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private string CommentsField;
		
		/// <summary>
		/// DatabaseId is nullable, while DeviceId, ItemId and PsxTestPlanId are plain Guids. A
		/// missing element leaves this one null but leaves those Guid.Empty, so a check for absence
		/// must test each kind differently.
		/// </summary>
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private System.Nullable<System.Guid> DatabaseIdField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private string DatabaseNameField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private System.Guid DeviceIdField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private Obsaro.PSLib.ProtectionWeb.Navigation.DeviceInfo DeviceInfoField;
		
		/// <summary>
		/// A missing element leaves ItemFound false, the same as an explicit false; after
		/// deserialization the two cannot be told apart.
		/// </summary>
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private bool ItemFoundField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private System.Guid ItemIdField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private System.Nullable<System.DateTime> LastRunField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private string PassFailField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private System.Guid PsxTestPlanIdField;
		
		/// <summary>
		/// TestPlanId is nullable while PsxTestPlanId is not, so absence shows as null here but as
		/// Guid.Empty on PsxTestPlanId.
		/// </summary>
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private System.Nullable<System.Guid> TestPlanIdField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private Obsaro.PSLib.ProtectionWeb.Navigation.TestPlanInfo TestPlanInfoField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private Obsaro.F6.Model.EWorkOrderItemStatus WorkOrderItemStatusField;
		
		[global::System.ComponentModel.BrowsableAttribute(false)]
		public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
			get {
				return this.extensionDataField;
			}
			set {
				this.extensionDataField = value;
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string Comments {
			get {
				return this.CommentsField;
			}
			set {
				if ((object.ReferenceEquals(this.CommentsField, value) != true)) {
					this.CommentsField = value;
					this.RaisePropertyChanged("Comments");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public System.Nullable<System.Guid> DatabaseId {
			get {
				return this.DatabaseIdField;
			}
			set {
				if ((this.DatabaseIdField.Equals(value) != true)) {
					this.DatabaseIdField = value;
					this.RaisePropertyChanged("DatabaseId");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string DatabaseName {
			get {
				return this.DatabaseNameField;
			}
			set {
				if ((object.ReferenceEquals(this.DatabaseNameField, value) != true)) {
					this.DatabaseNameField = value;
					this.RaisePropertyChanged("DatabaseName");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public System.Guid DeviceId {
			get {
				return this.DeviceIdField;
			}
			set {
				// Compares Guids by value, so reassigning the same id is a no-op. Setting
				// Guid.Empty on a fresh instance is also a no-op, since that is already the
				// field's default.
				if ((this.DeviceIdField.Equals(value) != true)) {
					this.DeviceIdField = value;
					this.RaisePropertyChanged("DeviceId");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public Obsaro.PSLib.ProtectionWeb.Navigation.DeviceInfo DeviceInfo {
			get {
				return this.DeviceInfoField;
			}
			set {
				// Nested objects are compared by reference. Assigning another instance with
				// identical content still notifies, and changes made inside the current DeviceInfo
				// never raise DeviceInfo here.
				if ((object.ReferenceEquals(this.DeviceInfoField, value) != true)) {
					this.DeviceInfoField = value;
					this.RaisePropertyChanged("DeviceInfo");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public bool ItemFound {
			get {
				return this.ItemFoundField;
			}
			set {
				if ((this.ItemFoundField.Equals(value) != true)) {
					this.ItemFoundField = value;
					this.RaisePropertyChanged("ItemFound");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public System.Guid ItemId {
			get {
				return this.ItemIdField;
			}
			set {
				if ((this.ItemIdField.Equals(value) != true)) {
					this.ItemIdField = value;
					this.RaisePropertyChanged("ItemId");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public System.Nullable<System.DateTime> LastRun {
			get {
				return this.LastRunField;
			}
			set {
				// Uses the tick-only DateTime comparison, as in WorkOrderInfo; null over null is
				// ignored.
				if ((this.LastRunField.Equals(value) != true)) {
					this.LastRunField = value;
					this.RaisePropertyChanged("LastRun");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string PassFail {
			get {
				return this.PassFailField;
			}
			set {
				if ((object.ReferenceEquals(this.PassFailField, value) != true)) {
					this.PassFailField = value;
					this.RaisePropertyChanged("PassFail");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public System.Guid PsxTestPlanId {
			get {
				return this.PsxTestPlanIdField;
			}
			set {
				if ((this.PsxTestPlanIdField.Equals(value) != true)) {
					this.PsxTestPlanIdField = value;
					this.RaisePropertyChanged("PsxTestPlanId");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public System.Nullable<System.Guid> TestPlanId {
			get {
				return this.TestPlanIdField;
			}
			set {
				if ((this.TestPlanIdField.Equals(value) != true)) {
					this.TestPlanIdField = value;
					this.RaisePropertyChanged("TestPlanId");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public Obsaro.PSLib.ProtectionWeb.Navigation.TestPlanInfo TestPlanInfo {
			get {
				return this.TestPlanInfoField;
			}
			set {
				// Compares by reference, as DeviceInfo does: a new instance notifies even when its
				// content matches the old one.
				if ((object.ReferenceEquals(this.TestPlanInfoField, value) != true)) {
					this.TestPlanInfoField = value;
					this.RaisePropertyChanged("TestPlanInfo");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public Obsaro.F6.Model.EWorkOrderItemStatus WorkOrderItemStatus {
			get {
				return this.WorkOrderItemStatusField;
			}
			set {
				// Compares the status by its underlying value; a missing element leaves the zero
				// value of EWorkOrderItemStatus.
				if ((this.WorkOrderItemStatusField.Equals(value) != true)) {
					this.WorkOrderItemStatusField = value;
					this.RaisePropertyChanged("WorkOrderItemStatus");
				}
			}
		}
		
		public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Each class has its own copy of this helper and event, and none forwards events from
		/// nested objects. Subscribing to a WorkOrderInfo therefore reports nothing when one of its
		/// items changes.
		/// </summary>
		protected void RaisePropertyChanged(string propertyName) {
			global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
			if ((propertyChanged != null)) {
				propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
	}
}


namespace Obsaro.PSLib.ProtectionWeb.Navigation
{
	/// <summary>
	/// One retest plan record, serialized as RetestPlanInfo in a namespace ending in Service rather
	/// than Common. It refers to a work order only through the WorkOrderID and WorkOrderNumber
	/// values, not by holding a WorkOrderInfo object.
	/// </summary>
	[global::System.Diagnostics.DebuggerStepThroughAttribute()]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	[global::System.Runtime.Serialization.DataContractAttribute(Name="RetestPlanInfo", Namespace="http://schemas.datacontract.org/2004/07/Obsaro.ProtectionWeb.Service")]
	[global::System.SerializableAttribute()]
	public class RetestPlanInfo : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
		
		[global::System.NonSerializedAttribute()]
		private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
		
		/// <summary>
		/// The int members default to 0 when their element is absent, which cannot be told apart
		/// from an explicit 0.
		/// </summary>
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private int AlarmSortIndexField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private string CircuitField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private string CompanyField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private string ComplianceCategoryCodeField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private string DeviceFunctionField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private System.Guid DeviceIDField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private string DeviceMfrField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private string DeviceModelField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private string DeviceNameField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private string DivisionField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private bool FailAfterComplianceField;
		
		/// <summary>
		/// LastCompliant, LastRunAny and TestDue are non-nullable, so an absent date arrives as
		/// DateTime.MinValue rather than null; a missing date can only be detected by that value.
		/// </summary>
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private System.DateTime LastCompliantField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private System.DateTime LastRunAnyField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private string LocationField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private System.Guid PlanIDField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private string PlanNameField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private int PlanSortIndexField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private string StationField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private System.DateTime TestDueField;
		
		/// <summary>
		/// A plain int with no range check in its setter: zero or negative values are stored and
		/// serialized exactly as given.
		/// </summary>
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private int UserTestInterval_moField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private int WarningSortIndexField;
		
		/// <summary>
		/// WorkOrderID is nullable, so null stays distinct from Guid.Empty. PlanID and DeviceID are
		/// plain Guids whose absence shows as Guid.Empty.
		/// </summary>
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private System.Nullable<System.Guid> WorkOrderIDField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private string WorkOrderNumberField;
		
		/// <summary>
		/// Keeps members the sender includes beyond this contract; if a copy of the record does not
		/// carry this value, writing it back loses them.
		/// </summary>
		[global::System.ComponentModel.BrowsableAttribute(false)]
		public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
			get {
				return this.extensionDataField;
			}
			set {
				this.extensionDataField = value;
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public int AlarmSortIndex {
			get {
				return this.AlarmSortIndexField;
			}
			set {
				// Compares ints by value: setting 5 over 5 is ignored, while 5 over 4 stores the
				// new value and raises AlarmSortIndex.
				if ((this.AlarmSortIndexField.Equals(value) != true)) {
					this.AlarmSortIndexField = value;
					this.RaisePropertyChanged("AlarmSortIndex");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string Circuit {
			get {
				return this.CircuitField;
			}
			set {
				if ((object.ReferenceEquals(this.CircuitField, value) != true)) {
					this.CircuitField = value;
					this.RaisePropertyChanged("Circuit");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string Company {
			get {
				return this.CompanyField;
			}
			set {
				if ((object.ReferenceEquals(this.CompanyField, value) != true)) {
					this.CompanyField = value;
					this.RaisePropertyChanged("Company");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string ComplianceCategoryCode {
			get {
				return this.ComplianceCategoryCodeField;
			}
			set {
				if ((object.ReferenceEquals(this.ComplianceCategoryCodeField, value) != true)) {
					this.ComplianceCategoryCodeField = value;
					this.RaisePropertyChanged("ComplianceCategoryCode");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string DeviceFunction {
			get {
				return this.DeviceFunctionField;
			}
			set {
				if ((object.ReferenceEquals(this.DeviceFunctionField, value) != true)) {
					this.DeviceFunctionField = value;
					this.RaisePropertyChanged("DeviceFunction");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public System.Guid DeviceID {
			get {
				return this.DeviceIDField;
			}
			set {
				// Spelled DeviceID, unlike DeviceId in WorkOrderItemInfo. The element name on the
				// wire follows the property name, and XML names are case-sensitive, so the two
				// members do not match each other across contracts.
				if ((this.DeviceIDField.Equals(value) != true)) {
					this.DeviceIDField = value;
					this.RaisePropertyChanged("DeviceID");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string DeviceMfr {
			get {
				return this.DeviceMfrField;
			}
			set {
				if ((object.ReferenceEquals(this.DeviceMfrField, value) != true)) {
					this.DeviceMfrField = value;
					this.RaisePropertyChanged("DeviceMfr");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string DeviceModel {
			get {
				return this.DeviceModelField;
			}
			set {
				if ((object.ReferenceEquals(this.DeviceModelField, value) != true)) {
					this.DeviceModelField = value;
					this.RaisePropertyChanged("DeviceModel");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string DeviceName {
			get {
				return this.DeviceNameField;
			}
			set {
				if ((object.ReferenceEquals(this.DeviceNameField, value) != true)) {
					this.DeviceNameField = value;
					this.RaisePropertyChanged("DeviceName");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string Division {
			get {
				return this.DivisionField;
			}
			set {
				if ((object.ReferenceEquals(this.DivisionField, value) != true)) {
					this.DivisionField = value;
					this.RaisePropertyChanged("Division");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public bool FailAfterCompliance {
			get {
				return this.FailAfterComplianceField;
			}
			set {
				if ((this.FailAfterComplianceField.Equals(value) != true)) {
					this.FailAfterComplianceField = value;
					this.RaisePropertyChanged("FailAfterCompliance");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public System.DateTime LastCompliant {
			get {
				return this.LastCompliantField;
			}
			set {
				// Tick-only comparison: a value with the same ticks but another DateTimeKind
				// leaves the stored value in place and raises nothing.
				if ((this.LastCompliantField.Equals(value) != true)) {
					this.LastCompliantField = value;
					this.RaisePropertyChanged("LastCompliant");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public System.DateTime LastRunAny {
			get {
				return this.LastRunAnyField;
			}
			set {
				if ((this.LastRunAnyField.Equals(value) != true)) {
					this.LastRunAnyField = value;
					this.RaisePropertyChanged("LastRunAny");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string Location {
			get {
				return this.LocationField;
			}
			set {
				if ((object.ReferenceEquals(this.LocationField, value) != true)) {
					this.LocationField = value;
					this.RaisePropertyChanged("Location");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public System.Guid PlanID {
			get {
				return this.PlanIDField;
			}
			set {
				if ((this.PlanIDField.Equals(value) != true)) {
					this.PlanIDField = value;
					this.RaisePropertyChanged("PlanID");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string PlanName {
			get {
				return this.PlanNameField;
			}
			set {
				if ((object.ReferenceEquals(this.PlanNameField, value) != true)) {
					this.PlanNameField = value;
					this.RaisePropertyChanged("PlanName");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public int PlanSortIndex {
			get {
				return this.PlanSortIndexField;
			}
			set {
				if ((this.PlanSortIndexField.Equals(value) != true)) {
					this.PlanSortIndexField = value;
					this.RaisePropertyChanged("PlanSortIndex");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string Station {
			get {
				return this.StationField;
			}
			set {
				if ((object.ReferenceEquals(this.StationField, value) != true)) {
					this.StationField = value;
					this.RaisePropertyChanged("Station");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public System.DateTime TestDue {
			get {
				return this.TestDueField;
			}
			set {
				if ((this.TestDueField.Equals(value) != true)) {
					this.TestDueField = value;
					this.RaisePropertyChanged("TestDue");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public int UserTestInterval_mo {
			get {
				return this.UserTestInterval_moField;
			}
			set {
				if ((this.UserTestInterval_moField.Equals(value) != true)) {
					this.UserTestInterval_moField = value;
					this.RaisePropertyChanged("UserTestInterval_mo");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public int WarningSortIndex {
			get {
				return this.WarningSortIndexField;
			}
			set {
				if ((this.WarningSortIndexField.Equals(value) != true)) {
					this.WarningSortIndexField = value;
					this.RaisePropertyChanged("WarningSortIndex");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public System.Nullable<System.Guid> WorkOrderID {
			get {
				return this.WorkOrderIDField;
			}
			set {
				// Null over null and equal Guids are no-ops; going from a Guid back to null stores
				// null and notifies.
				if ((this.WorkOrderIDField.Equals(value) != true)) {
					this.WorkOrderIDField = value;
					this.RaisePropertyChanged("WorkOrderID");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string WorkOrderNumber {
			get {
				return this.WorkOrderNumberField;
			}
			set {
				// Compares by reference like the other strings. WorkOrderNumber here and on
				// WorkOrderInfo are separate values that this code never keeps in step.
				if ((object.ReferenceEquals(this.WorkOrderNumberField, value) != true)) {
					this.WorkOrderNumberField = value;
					this.RaisePropertyChanged("WorkOrderNumber");
				}
			}
		}
		
		public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Handlers run synchronously on the setter's thread. A handler that throws propagates out
		/// of the setter after the field has already been updated, so the new value stays stored.
		/// </summary>
		protected void RaisePropertyChanged(string propertyName) {
			global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
			if ((propertyChanged != null)) {
				propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
	}
}

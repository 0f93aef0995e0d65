/*
 * Wraps calls to a WCF web service for work orders, assets, status lists, transaction logs and
 * nameplate changes, returning null or a message string on most failures. Most public methods call
 * Connect to build a new client, make one request and close the client in a finally block.
 * GetAllAssets and the two nameplate update methods use Connect2 instead, which keeps one shared
 * client in m_oClient and reuses it while the protection web connection is up. Asset records
 * arrive in one broad AssetInfo shape, and TranslateFromKitchenSink maps them to relay, battery or
 * charger descriptors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Obsaro.F6.Model.BELRAVEL;
using Obsaro.PSLib.LocalizedStrings;
using Obsaro.PSLib.ProtectionWeb.BELRAVEL;
using Obsaro.PSLib.UI;
using Obsaro.PSLib.IO;

namespace Obsaro.PSLib
{
	public class BELRAVELServicesHelper
	{
		/// <summary>
		/// Every caller shares this one instance, so the cached client and the ExceptionMessage and
		/// CurrentError properties are shared as well.
		/// </summary>
		public static BELRAVELServicesHelper SingletonInstance
		{
			get
			{
				return BELRAVELServicesHelper.s_oSingleTonInstance;
			}
		}

		/// <summary>
		/// Private, so the static field at the end of the class is the only instance.
		/// </summary>
		private BELRAVELServicesHelper()
		{
		}

		/// <summary>
		/// Closes only the cached Connect2 client, because clients from Connect are closed by the
		/// method that made them. Exceptions from Close are swallowed, since a finalizer has no
		/// caller to report them to.
		/// </summary>
		~BELRAVELServicesHelper()
		{
			try
			{
				if (this.m_oClient != null)
				{
					this.m_oClient.Close();
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Returns null when no client can be built, when the response reports failure, or when the
		/// call throws, because the empty catch swallows every exception. The finally block still
		/// closes the client after the early return inside try.
		/// </summary>
		public WorkOrderInfo[] GetWorkOrders(bool bOnlyActive)
		{
			BELRAVELServiceClient oClient = this.Connect();
			WorkOrderInfo[] result;
			if (oClient == null)
			{
				result = null;
			}
			else
			{
				try
				{
					GetWorkOrdersResponse workOrders = oClient.GetWorkOrders(new GetWorkOrdersRequest());
					if (workOrders.Success)
					{
						return workOrders.WorkOrders;
					}
				}
				catch (Exception)
				{
				}
				finally
				{
					BELRAVELServicesHelper.CloseClient(oClient);
				}
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Has no catch, unlike GetWorkOrders, so service exceptions reach the caller after the
		/// finally block closes the client. No connection or an unsuccessful response gives null.
		/// </summary>
		public WorkOrderInfo[] GetUserWorkOrders(string sAssignedTo, bool bOnlyActive)
		{
			BELRAVELServiceClient oClient = this.Connect();
			WorkOrderInfo[] result;
			if (oClient == null)
			{
				result = null;
			}
			else
			{
				try
				{
					GetUserWorkOrdersRequest getUserWorkOrdersRequest = new GetUserWorkOrdersRequest();
					getUserWorkOrdersRequest.UserName = sAssignedTo;
					GetWorkOrdersResponse userWorkOrders = oClient.GetUserWorkOrders(getUserWorkOrdersRequest);
					if (userWorkOrders.Success)
					{
						return userWorkOrders.WorkOrders;
					}
				}
				finally
				{
					BELRAVELServicesHelper.CloseClient(oClient);
				}
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Looks up one asset by its string id and maps it to a typed descriptor. Returns null when
		/// the service finds nothing or when the object type is not one of the three handled kinds.
		/// </summary>
		public BelravelAssetDescriptorBase GetAsset(string SAPAssetId)
		{
			GetAssetRequest getAssetRequest = new GetAssetRequest();
			getAssetRequest.AssetId = SAPAssetId;
			AssetInfo assetInfo = this.CommonGetAsset(getAssetRequest);
			BelravelAssetDescriptorBase result;
			if (assetInfo != null)
			{
				result = this.TranslateFromKitchenSink(assetInfo);
			}
			else
			{
				result = null;
			}
			return result;
		}

		public BelravelAssetDescriptorBase GetAsset(Guid WS5AssetId)
		{
			GetAssetRequest getAssetRequest = new GetAssetRequest();
			// Only difference from the string overload: the id goes into WS5AssetId instead of
			// AssetId.
			getAssetRequest.WS5AssetId = WS5AssetId;
			AssetInfo assetInfo = this.CommonGetAsset(getAssetRequest);
			BelravelAssetDescriptorBase result;
			if (assetInfo != null)
			{
				result = this.TranslateFromKitchenSink(assetInfo);
			}
			else
			{
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Uses the shared Connect2 client and does not close it, so it stays cached for later
		/// calls. No connection gives null and an unsuccessful response gives an empty list. Assets
		/// whose type maps to no descriptor are dropped from the list.
		/// </summary>
		public List<BelravelAssetDescriptorBase> GetAllAssets()
		{
			List<BelravelAssetDescriptorBase> cAssets = new List<BelravelAssetDescriptorBase>();
			BELRAVELServiceClient oClient = this.Connect2();
			List<BelravelAssetDescriptorBase> result;
			if (oClient == null)
			{
				result = null;
			}
			else
			{
				GetAssetResponse allAssets = oClient.GetAllAssets();
				if (allAssets.Success)
				{
					foreach (AssetInfo assetInfo in allAssets.Assets)
					{
						BelravelAssetDescriptorBase oDescriptor = this.TranslateFromKitchenSink(assetInfo);
						if (oDescriptor != null)
						{
							cAssets.Add(oDescriptor);
						}
					}
				}
				result = cAssets;
			}
			return result;
		}

		/// <summary>
		/// Gives null both on no connection and when the response fails or carries no states, so
		/// the result alone cannot tell these cases apart.
		/// </summary>
		public List<AspenStateInfo> GetAllAspenStatus()
		{
			BELRAVELServiceClient oClient = this.Connect();
			List<AspenStateInfo> result;
			if (oClient == null)
			{
				result = null;
			}
			else
			{
				try
				{
					GetAspenStateResponse allAspenState = oClient.GetAllAspenState();
					if (allAspenState.Success && allAspenState.AspenStates != null)
					{
						return allAspenState.AspenStates.ToList();
					}
				}
				finally
				{
					BELRAVELServicesHelper.CloseClient(oClient);
				}
				result = null;
			}
			return result;
		}

		public List<TransactionLogInfo> GetTransactionLog(DateTime? datesince, int limit)
		{
			BELRAVELServiceClient oClient = this.Connect();
			List<TransactionLogInfo> result;
			if (oClient == null)
			{
				result = null;
			}
			else
			{
				try
				{
					GetTransactionLogRequest getTransactionLogRequest = new GetTransactionLogRequest();
					getTransactionLogRequest.Count = limit;
					// A null datesince sends DateTime.MinValue as the window start; limit is
					// passed through unchanged as Count.
					getTransactionLogRequest.DateSince = (datesince ?? DateTime.MinValue);
					GetTransactionLogResponse transactionLogs = oClient.GetTransactionLogs(getTransactionLogRequest);
					if (transactionLogs.Success && transactionLogs.Entries != null)
					{
						return transactionLogs.Entries.ToList<TransactionLogInfo>();
					}
				}
				finally
				{
					BELRAVELServicesHelper.CloseClient(oClient);
				}
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Differs from the other readers: an unsuccessful response or null entries yields an empty
		/// list, and only a failed connection yields null. Exceptions propagate to the caller after
		/// the client is closed.
		/// </summary>
		public List<NameplateChangeInfo> GetNameplateDiscrepancies(DateTime? dtTimeWindowStart, int icMaxItems, bool bUnhandledOnly)
		{
			BELRAVELServiceClient oClient = this.Connect();
			List<NameplateChangeInfo> result;
			if (oClient == null)
			{
				result = null;
			}
			else
			{
				try
				{
					GetNameplateChangesRequest getNameplateChangesRequest = new GetNameplateChangesRequest();
					getNameplateChangesRequest.Count = icMaxItems;
					getNameplateChangesRequest.UnhandledOnly = bUnhandledOnly;
					getNameplateChangesRequest.DateSince = (dtTimeWindowStart ?? DateTime.MinValue);
					GetNameplateChangesResponse nameplateChanges = oClient.GetNameplateChanges(getNameplateChangesRequest);
					if (nameplateChanges.Success && nameplateChanges.Entries != null)
					{
						return nameplateChanges.Entries.ToList<NameplateChangeInfo>();
					}
					result = new List<NameplateChangeInfo>();
				}
				finally
				{
					BELRAVELServicesHelper.CloseClient(oClient);
				}
			}
			return result;
		}

		/// <summary>
		/// Uses the shared Connect2 client and leaves it open. The service Response is returned as
		/// it is, and null means there was no connection.
		/// </summary>
		public Response UpdateNameplateChanges(List<UpdateChangeSet> updates)
		{
			BELRAVELServiceClient oClient = this.Connect2();
			Response result;
			if (oClient == null)
			{
				result = null;
			}
			else
			{
				UpdateNameplateChangesRequest updateNameplateChangesRequest = new UpdateNameplateChangesRequest();
				updateNameplateChangesRequest.Updates = updates.ToArray();
				result = oClient.UpdateNameplateChanges(updateNameplateChangesRequest);
			}
			return result;
		}

		/// <summary>
		/// Same pattern as UpdateNameplateChanges, but sends the ids of the entries to delete.
		/// </summary>
		public Response DeleteNameplateChanges(List<Guid> idsToDelete)
		{
			BELRAVELServiceClient oClient = this.Connect2();
			Response result;
			if (oClient == null)
			{
				result = null;
			}
			else
			{
				DeleteNameplateChangesRequest deleteNameplateChangesRequest = new DeleteNameplateChangesRequest();
				deleteNameplateChangesRequest.Ids = idsToDelete.ToArray();
				result = oClient.DeleteNameplateChanges(deleteNameplateChangesRequest);
			}
			return result;
		}
		/// <summary>
		/// Returns an empty string on success and the first error code on a failed status. It
		/// returns "Failed to connect" when no client can be built, and a message prefixed
		/// "$Exception caught: " when the call throws. Callers therefore test for an empty result
		/// instead of catching exceptions.
		/// </summary>
		public string InitiateNewBatteryInstallationWorkorder(string sWorkOrderNumber, string sAssetID)
		{
			BELRAVELServiceClient oClient = this.Connect();
			string result;
			if (oClient == null)
			{
				result = "Failed to connect";
			}
			else
			{
				try
				{
					PWebWorkOrder pwebWorkOrder = new PWebWorkOrder();
					pwebWorkOrder.SAPWorkOrder = new SAPWorkOrder();
					pwebWorkOrder.SAPNewInstallEquipmentInformation = new BELRAVELNewInstallEquipmentInformation();
					// The process indicator "N" is the only request value that differs from
					// InitiateRelayMaintenanceWorkorder, which sends "W".
					pwebWorkOrder.ProcessIndicator = "N";
					pwebWorkOrder.SAPWorkOrder.WorkOrderNumber = sWorkOrderNumber;
					pwebWorkOrder.SAPWorkOrder.WorkOrderStatus = "REL";
					pwebWorkOrder.SAPWorkOrder.WorkOrderDescription = "Test WO <description>";
					// The finish date is five days after the local current time, formatted as
					// yyyy-MM-dd.
					pwebWorkOrder.SAPWorkOrder.WorkOrderFinishDate = DateTime.Now.Add(TimeSpan.FromDays(5.0)).ToString("yyyy-MM-dd");
					pwebWorkOrder.SAPWorkOrder.AssetID = sAssetID;
					PWorkOrderStatus pworkOrderStatus = oClient.InitiateWorkOrderAction(pwebWorkOrder);
					if (pworkOrderStatus.Success)
					{
						result = string.Empty;
					}
					else
					{
						result = pworkOrderStatus.ErrorCodes[0];
					}
				}
				catch (Exception ex)
				{
					result = "$Exception caught: " + ex.Message;
				}
				finally
				{
					BELRAVELServicesHelper.CloseClient(oClient);
				}
			}
			return result;
		}
		/// <summary>
		/// Built like the battery installation order and uses the same return convention: empty on
		/// success, an error code or a message otherwise.
		/// </summary>
		public string InitiateRelayMaintenanceWorkorder(string sWorkOrderNumber, string sAssetID)
		{
			BELRAVELServiceClient oClient = this.Connect();
			string result;
			if (oClient == null)
			{
				result = "Failed to connect";
			}
			else
			{
				try
				{
					PWebWorkOrder pwebWorkOrder = new PWebWorkOrder();
					pwebWorkOrder.SAPWorkOrder = new SAPWorkOrder();
					pwebWorkOrder.SAPNewInstallEquipmentInformation = new BELRAVELNewInstallEquipmentInformation();
					pwebWorkOrder.ProcessIndicator = "W";
					pwebWorkOrder.SAPWorkOrder.WorkOrderNumber = sWorkOrderNumber;
					pwebWorkOrder.SAPWorkOrder.WorkOrderStatus = "REL";
					pwebWorkOrder.SAPWorkOrder.WorkOrderDescription = "Test WO <description>";
					pwebWorkOrder.SAPWorkOrder.WorkOrderFinishDate = DateTime.Now.Add(TimeSpan.FromDays(5.0)).ToString("yyyy-MM-dd");
					pwebWorkOrder.SAPWorkOrder.AssetID = sAssetID;
					PWorkOrderStatus pworkOrderStatus = oClient.InitiateWorkOrderAction(pwebWorkOrder);
					if (pworkOrderStatus.Success)
					{
						result = string.Empty;
					}
					else
					{
						result = pworkOrderStatus.ErrorCodes[0];
					}
				}
				catch (Exception ex)
				{
					result = "$Exception caught: " + ex.Message;
				}
				finally
				{
					BELRAVELServicesHelper.CloseClient(oClient);
				}
			}
			return result;
		}

		private BelravelAssetDescriptorBase TranslateFromKitchenSink(AssetInfo oAsset)
		{
			// The kind comes from ObjectType: any value starting with "ES_R" is a relay, exactly
			// "BELRAVEL_BATT" is a battery and exactly "BELRAVEL_CHRGR" is a charger. Anything
			// else, for example "BELRAVEL_BATTX", falls to "NONE" and the method returns null. A
			// null ObjectType throws here.
			string sAssetKind = oAsset.ObjectType.StartsWith("ES_R") ? "R" : (oAsset.ObjectType == "BELRAVEL_BATT" ? "B" : ((oAsset.ObjectType == "BELRAVEL_CHRGR") ? "C" : "NONE"));
			BelravelAssetDescriptorBase result;
			if (sAssetKind != "R")
			{
				if (sAssetKind != "B")
				{
					if (sAssetKind != "C")
					{
						result = null;
					}
					else
					{
						ChargerAssetDescriptor chargerAssetDescriptor = new ChargerAssetDescriptor();
						// Kind-specific fields are filled first and the shared base fields second,
						// for each of the three kinds.
						this.FillChargerFields(oAsset, chargerAssetDescriptor);
						this.FillBaseFields(oAsset, chargerAssetDescriptor);
						result = chargerAssetDescriptor;
					}
				}
				else
				{
					BatteryAssetDescriptor batteryAssetDescriptor = new BatteryAssetDescriptor();
					this.FillBatteryFields(oAsset, batteryAssetDescriptor);
					this.FillBaseFields(oAsset, batteryAssetDescriptor);
					result = batteryAssetDescriptor;
				}
			}
			else
			{
				RelayAssetDescriptor relayAssetDescriptor = new RelayAssetDescriptor();
				this.FillRelayFields(oAsset, relayAssetDescriptor);
				this.FillBaseFields(oAsset, relayAssetDescriptor);
				result = relayAssetDescriptor;
			}
			return result;
		}

		private void FillRelayFields(AssetInfo oAsset, RelayAssetDescriptor oDescr)
		{
			// Copies relay fields one to one; the asset's AspenId becomes the descriptor's OD43ID.
			oDescr.OD43ID = oAsset.AspenId;
			oDescr.OD43RevisionNo = oAsset.OD43RevisionNo;
			oDescr.Position = oAsset.Position;
			oDescr.RelayPhase = oAsset.RelayPhase;
			oDescr.AutomationType = oAsset.AutomationType;
			oDescr.RelayCommunication = oAsset.RelayCommunication;
			oDescr.RASID = oAsset.RASID;
			oDescr.IPAddress = oAsset.IPAddress;
			oDescr.RelayRackNumber = oAsset.RelayRackNumber;
			oDescr.RelayFirmware = oAsset.RelayFirmware;
			oDescr.MeasuringPoint = oAsset.MeasuringPoint;
		}

		private void FillBatteryFields(AssetInfo oAsset, BatteryAssetDescriptor oDescr)
		{
			// The source property spelled PannelType supplies the descriptor's PanelType.
			oDescr.PanelType = oAsset.PannelType;
			oDescr.BatteryType = oAsset.BatteryType;
			oDescr.DCStationLoad = oAsset.DCStationLoad;
			oDescr.BatteryType = oAsset.BatteryType;
			oDescr.PanelType = oAsset.PannelType;
			oDescr.DCStationLoad = oAsset.DCStationLoad;
			oDescr.BreakerSize = oAsset.BreakerSize;
			oDescr.ACWireSize = oAsset.ACWireSize;
			oDescr.BatteryVoltage = oAsset.BatteryVoltage;
			oDescr.InputVAC = oAsset.InputVAC;
			oDescr.AmpereHour = oAsset.AmpereHour;
			oDescr.DCWireSize = oAsset.DCWireSize;
		}

		/// <summary>
		/// TryParse leaves result at 0 when the text is null or not a number, so an unreadable
		/// value becomes 0 instead of an error. Parsing uses the current culture.
		/// </summary>
		private double AsDouble(string s)
		{
			double result;
			double.TryParse(s, out result);
			return result;
		}

		private void FillChargerFields(AssetInfo oAsset, ChargerAssetDescriptor oDescr)
		{
		}

		private void FillBaseFields(AssetInfo oAsset, BelravelAssetDescriptorBase oDescr)
		{
			oDescr.AssetID = oAsset.AssetId;
			// Repeats the kind test but falls back to "C" for anything that is not a relay or
			// battery. Unknown types never reach this point, because TranslateFromKitchenSink
			// returns null for them first.
			oDescr.AssetType = (oAsset.ObjectType.StartsWith("ES_R") ? "R" : (oAsset.ObjectType == "BELRAVEL_BATT" ? "B" : "C"));
			oDescr.EquipmentStatus = oAsset.EquipmentStatus;
			oDescr.EquipmentDescription = oAsset.Description;
			oDescr.ObjectType = oAsset.ObjectType;
			oDescr.Manufacturer = oAsset.ManufacturerName;
			oDescr.ModelNumber = oAsset.ModelNumber;
			oDescr.SerialNumber = oAsset.ManuSerialNumber;
			oDescr.TestedDate = oAsset.TestedDate;
			oDescr.InServiceDate = oAsset.InServiceDate;
			oDescr.ReportedBy = oAsset.ReportBy;
			oDescr.Location = oAsset.Location;
			oDescr.Comments = oAsset.Comments;
			// The voltage arrives as text and goes through AsDouble, so text that is not a number
			// becomes 0.
			oDescr.SystemVoltage = this.AsDouble(oAsset.SystemVoltage);
			// ProblemStatement is always set to empty; nothing from the asset record fills it.
			oDescr.ProblemStatement = "";
			oDescr.SubstationName = oAsset.SubstationName;
			oDescr.ManufacturerDate = oAsset.ManufacturerDate;
		}

		/// <summary>
		/// Returns the first asset of a successful response that has at least one asset, and null
		/// otherwise. The finally block closes the client in every case, and exceptions from the
		/// call propagate.
		/// </summary>
		private AssetInfo CommonGetAsset(GetAssetRequest request)
		{
			BELRAVELServiceClient oClient = this.Connect();
			AssetInfo result;
			if (oClient == null)
			{
				result = null;
			}
			else
			{
				try
				{
					GetAssetResponse asset = oClient.GetAsset(request);
					if (asset.Success && asset.Assets.Length > 0)
					{
						return asset.Assets[0];
					}
				}
				finally
				{
					BELRAVELServicesHelper.CloseClient(oClient);
				}
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Returns the cached client, and builds one through Connect only when none is cached. When
		/// ProtectionWebServicesHelper reports no connection, the cached client is closed and
		/// dropped and null is returned.
		/// </summary>
		private BELRAVELServiceClient Connect2()
		{
			BELRAVELServiceClient result;
			if (!ProtectionWebServicesHelper.SingletonInstance.IsConnected)
			{
				if (this.m_oClient != null)
				{
					BELRAVELServicesHelper.CloseClient(this.m_oClient);
				}
				this.m_oClient = null;
				result = null;
			}
			else
			{
				// A faulted WCF channel cannot be reused, so it is aborted and cleared before a
				// new client is built.
				if (this.m_oClient != null && this.m_oClient.State == CommunicationState.Faulted)
				{
					this.m_oClient.Abort();
					this.m_oClient = null;
				}
				// The assignment inside ?? stores the new client for later calls. If Connect
				// fails, null is stored and the next call tries again.
				result = (this.m_oClient ?? (this.m_oClient = this.Connect()));
			}
			return result;
		}

		/// <summary>
		/// Raw message of the last exception caught in Connect; every Connect clears it first.
		/// </summary>
		public string ExceptionMessage { get; set; }

		/// <summary>
		/// Localized text for the last connection failure; it is also cleared by every Connect.
		/// </summary>
		public string CurrentError { get; set; }

		private bool GetBaseURL()
		{
			// Reads the base URL from the session preferences and trims it, using a local default
			// when it is empty. A null preference throws in Trim, and Connect reports that as
			// "Unknown exception" because it calls this method inside its try.
			this.m_sServiceURLBase = ProtSuite.SessionF6Preferences.PWebURL.Trim();
			if (string.IsNullOrEmpty(this.m_sServiceURLBase))
			{
				this.m_sServiceURLBase = "http://localhost/pweb";
			}
			bool result;
			if (string.IsNullOrWhiteSpace(this.m_sServiceURLBase))
			{
				this.CurrentError = SR.ProtectionWeb_NoURL;
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Close on a faulted WCF channel throws, so faulted clients are aborted and all others are
		/// closed normally.
		/// </summary>
		private static void CloseClient(BELRAVELServiceClient oClient)
		{
			if (oClient.State == CommunicationState.Faulted)
			{
				oClient.Abort();
			}
			else
			{
				oClient.Close();
			}
		}

		/// <summary>
		/// Builds a new client on every call from the base URL plus the fixed service file name,
		/// using the endpoint configuration named below. Each caught exception type sets its own
		/// localized CurrentError, ExceptionMessage keeps the raw text, and the method returns
		/// null.
		/// </summary>
		private BELRAVELServiceClient Connect()
		{
			this.ExceptionMessage = "";
			this.CurrentError = "";
			BELRAVELServiceClient result;
			try
			{
				if (!this.GetBaseURL())
				{
					result = null;
				}
				else
				{
					// A malformed base URL makes the Uri constructor throw UriFormatException,
					// which maps to the invalid URL message below.
					Uri oServiceUri = new Uri(this.m_sServiceURLBase + "/Obsaro.ProtectionWeb.Service.BELRAVELService.svc");
					string configurationName = "BasicHttpBinding_ISCEService";
					EndpointAddress oEndpointAddress = new EndpointAddress(oServiceUri, new AddressHeader[0]);
					result = new BELRAVELServiceClient(configurationName, oEndpointAddress);
				}
			}
			catch (EndpointNotFoundException ex)
			{
				this.ExceptionMessage = ex.Message;
				this.CurrentError = SR.ProtectionWeb_InvalidServer;
				result = null;
			}
			catch (UriFormatException ex)
			{
				this.ExceptionMessage = ex.Message;
				this.CurrentError = SR.ProtectionWeb_InvalidURL;
				result = null;
			}
			catch (TimeoutException ex)
			{
				this.ExceptionMessage = ex.Message;
				this.CurrentError = SR.ProtectionWeb_Timeout;
				result = null;
			}
			catch (Exception ex)
			{
				this.ExceptionMessage = ex.Message;
				this.CurrentError = "Unknown exception";
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Created once, when the class is first used.
		/// </summary>
		private static BELRAVELServicesHelper s_oSingleTonInstance = new BELRAVELServicesHelper();

		/// <summary>
		/// Only Connect2 and the finalizer use this field; methods that call Connect directly keep
		/// their client in a local variable.
		/// </summary>
		private BELRAVELServiceClient m_oClient;

		/// <summary>
		/// Set by GetBaseURL and read right away by Connect to build the service address.
		/// </summary>
		private string m_sServiceURLBase;
	}
}

/*
 * Base for protection-suite test steps, adding battery settings, event bindings and relay hookup
 * on top of TestBase. Event bindings read from old XML are held in fields until MakeTestProxy
 * moves them into a TestProxy. After that, the TestStartBinding and TestDoneBinding properties
 * read them through GetProxy, which finds this test's proxy by its index in the parent plan.
 * Battery voltage, battery connections and fault infos receive the formula context in SetContext.
 * Derived test types override TestType, the test-point lists and TestPointValue.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

using Obsaro.FormulaEngine;

namespace Obsaro.F6.Model
{
	public class ProtectionSuiteTestBase : TestBase
	{
		#region Construction

		/// <summary>
		/// Starts the battery voltage as the formula DefaultPlanBatteryVoltage; XmlSerializer runs
		/// this constructor before it sets properties, so a stored value or SetBatteryVoltage
		/// replaces it.
		/// </summary>
		public ProtectionSuiteTestBase()
		{
			m_oBatteryVoltage.Formula = "DefaultPlanBatteryVoltage";
		}

		#endregion Construction

		#region Serialized Properties

		/// <summary>
		/// Because the getter returns null, XmlSerializer writes no element here; the setter only
		/// reads old files into m_oTestStartBinding, and the done binding below works the same way.
		/// </summary>
		[XmlElement("on-test-start-action")]
		public EventBinding TestStartBinding_OBS
		{
			get { return null; }   //prevent write
			set { m_oTestStartBinding = EventBinding.CopyTo(m_oTestStartBinding, value); }
		}

		[XmlElement("on-test-done-action")]
		public EventBinding TestDoneBinding_OBS
		{
			get { return null; }   //prevent write
			set { m_oTestDoneBinding = EventBinding.CopyTo(m_oTestDoneBinding, value); }
		}

		/// <summary>
		/// Reads the binding through GetProxy, so when no proxy is found this getter throws
		/// NullReferenceException instead of returning null.
		/// </summary>
		[XmlIgnore()]
		public EventBinding TestStartBinding     //A 'greedy' property
		{
			get { return GetProxy().TestStartBinding; }
		}

		[XmlIgnore()]
		public EventBinding TestDoneBinding      //A 'greedy' property
		{
			get { return GetProxy().TestDoneBinding; }
		}

		[XmlAttribute("label")]
		public override string Label
		{
			get { return base.Label; }
			set
			{
				base.Label = value;
				// Without a parent plan, relay or proxy list, only the base label changes.
				// Otherwise the label is mirrored into the proxy at the same plan and test
				// positions, which relies on TestPlanProxies and TestProxies lining up index for
				// index with the plans and their Tests.
				if (ParentPSPlan?.Relay?.TestPlanProxies != null)
				{
					int ixPlan = ParentPSPlan.Relay.IOHelper.TestPlanIndexOf(ParentPSPlan);
					if (ixPlan >= 0 && ParentPSPlan.Relay.TestPlanProxies[ixPlan] != null)
					{
						int ixTest = ParentPSPlan.Tests.IndexOf(this);
						if (ixTest >= 0)
							ParentPSPlan.Relay.TestPlanProxies[ixPlan].TestProxies[ixTest].Label = value;
					}
				}
			}
		}

		/// <summary>
		/// Battery voltage is obsolete. 
		/// Use BatteryVoltage or SetBatteryVoltage instead.
		/// </summary>
		[XmlAttribute("battery-voltage"), DefaultValue(0d)]
		public double BatteryVoltage_OBS
		{
			// Always reading 0 matches DefaultValue(0d), so XmlSerializer never writes this
			// attribute.
			get { return 0d; }
			set
			{
				// Only a positive legacy value is applied, which also sets BatteryEnabled; 0 or a
				// negative value leaves the formula and the flag unchanged.
				if (value > 0d)
					SetBatteryVoltage(value);
			}
		}

		readonly FormulaHolder<double> m_oBatteryVoltage = new FormulaHolder<double>("BatteryVoltage", "");

		[XmlElement("test-step-battery-voltage")]
		public FormulaHolder<double> BatteryVoltage
		{
			get { return m_oBatteryVoltage; }
			// Copies into the readonly holder rather than replacing it, so the instance handed its
			// context in SetContext stays the one in use.
			set { m_oBatteryVoltage.CopyFrom(value); }
		}

		readonly FormulaHolder<string> m_oBatteryConnectionsHi = new FormulaHolder<string>();

		[XmlElement("battery-hi-connection")]
		public FormulaHolder<string> BatteryConnectionsHI
		{
			get { return m_oBatteryConnectionsHi; }
			set { m_oBatteryConnectionsHi.CopyFrom(value); }
		}

		readonly FormulaHolder<string> m_oBatteryConnectionsLo = new FormulaHolder<string>();

		[XmlElement("battery-lo-connection")]
		public FormulaHolder<string> BatteryConnectionsLO
		{
			get { return m_oBatteryConnectionsLo; }
			set { m_oBatteryConnectionsLo.CopyFrom(value); }
		}

		#endregion Serialized Properties

		#region Public Properties (This class)

		[XmlIgnore()]
		public ProtectionSuiteTestPlan ParentPSPlan
		{
			// Hard cast: a ParentPlan of another type throws InvalidCastException, while a null
			// ParentPlan gives null.
			get { return (ProtectionSuiteTestPlan) ParentPlan; }
		}

		[XmlAttribute("enable-battery")]
		public bool BatteryEnabled { get; set; }

		#endregion Public Properties

		#region Public Properties (Overrides TestBase)

		[XmlIgnore()]
		public override Relay Relay                          //A 'greedy' property
		{
			get { return ParentPSPlan?.Relay; }
		}

		public override string DefaultName
		{
			// Built from TestType, so the base class yields the localized text for
			// EPSTestStepType.None unless a subclass overrides TestType.
			get { return F6Shared.Localizer.EnumString(typeof(EPSTestStepType), TestType); }
		}

		#endregion Public Properties (Overrides TestBase)

		#region Public Methods (This class)

		public virtual EPSTestStepType TestType
		{
			get { return EPSTestStepType.None; }
		}

		/// <summary>
		/// The base returns null rather than an empty sequence, and F6tTestPointsList does the
		/// same, so callers must check for null before enumerating.
		/// </summary>
		public virtual System.Collections.Generic.IEnumerable<TestPoint> TestPointsList
		{
			get { return null; }
		}

		public virtual System.Collections.Generic.IEnumerable<F6tTestPoint> F6tTestPointsList(EFaultType eFaultType)
		{
			return null;
		}

		public virtual double TestPointValue(TestPoint oPoint)
		{
			return oPoint.Value.CurrentValue;
		}

		public virtual void OnRelayHookup(Relay oRelay)
		{
			foreach (var oSrc in Sources)
				oSrc.HookupToRelay(oRelay);
			ResyncCharacteristicContext();
		}

		/// <summary>
		/// Picks a scale factor from the source's SV set: 100 times the VT ratio for a voltage
		/// source and 1000 times the CT ratio otherwise. For example, a CT ratio value of 200 gives
		/// 200000. A source that is not an SV source gives 1e6.
		/// </summary>
		public double GetAmplitudeFactor(int ixSource)     //estimate value
		{
			var oSrc = Sources[ixSource];
			SVSourceSet oSet = null;
			if (oSrc.IsSVSource)
				oSet = ((SVSource)oSrc).SVSourceSet;

			if (oSet == null)    //should never happen
				return 1e6;

			if (oSrc.IsVoltageSource)
				return 100d * oSet.VTRatio.RatioValue;

			return 1000d * oSet.CTRatio.RatioValue;
		}

		public void SetBatteryVoltage(double dValue)
		{
			// Storing a fixed value clears any formula; both overloads set BatteryEnabled to true,
			// so any call to them switches the battery on.
			m_oBatteryVoltage.SetCurrentValueAndClearFormula(dValue);
			this.BatteryEnabled = true;
		}

		public void SetBatteryVoltage(string sFormula)    //obsolete
		{
			m_oBatteryVoltage.Formula = sFormula;
			this.BatteryEnabled = true;
		}

		#endregion Public Methods

		#region Internal Methods

		protected override void SetContext(FormulaContext oContext)
		{
			// Sets the base context first, then hands the same context to the battery holders and
			// both fault-info collections.
			base.SetContext(oContext);
			FormulaContextSupport.SetContexts(
				oContext
				, m_oBatteryVoltage
				, m_oBatteryConnectionsHi
				, m_oBatteryConnectionsLo
				, ElementFaultInfos
				, TestPointFaultInfos
				);
		}

		public TestProxy GetProxy()
		{
			var oProxy = ParentPSPlan?.GetProxy();
			if (oProxy == null)
				return null;

			// This test's index in ParentPlan.Tests selects the proxy; if the test is not in
			// Tests, the index is -1 and the lookup throws.
			return oProxy.TestProxies[ParentPlan.Tests.IndexOf(this)];
		}

		/// <summary>
		/// Moves the stored bindings into the new proxy and nulls the fields, so a second call
		/// builds a proxy with null bindings, and later reads must go through GetProxy.
		/// </summary>
		internal TestProxy MakeTestProxy()
		{
			var oModel = new TestProxy();
			oModel.TestStartBinding = m_oTestStartBinding;
			oModel.TestDoneBinding = m_oTestDoneBinding;
			oModel.Label = Label;
			m_oTestStartBinding = null;  //transfer 'ownership'
			m_oTestDoneBinding = null;
			return oModel;
		}

		#endregion Internal Methods

		#region Internal Fields

		/// <summary>
		/// Both fields start as new bindings of their event kind, so the obsolete XML setters have
		/// an object to copy into.
		/// </summary>
		EventBinding m_oTestStartBinding = new EventBinding(EEventBinding.TestStart);
		EventBinding m_oTestDoneBinding = new EventBinding(EEventBinding.TestDone);
		#endregion Internal Fields
	}
}

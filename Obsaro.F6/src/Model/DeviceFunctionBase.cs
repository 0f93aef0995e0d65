using System.Collections.Generic;
using Obsaro.FormulaEngine;
using System.ComponentModel;
using System.Xml.Serialization;
using log4net;

namespace Obsaro.F6.Model
{
    public abstract class DeviceFunctionBase : LabelledBusinessBase, IFormulaOwner
    {
        #region Members

        private readonly FormulaHolder<bool> m_oEnabled = new FormulaHolder<bool>();
        protected bool m_bParametersInitialized = false;

        #endregion

        #region Constructors
        /// <summary>
        /// This is the constructor for the Device function base.
        /// As a business base this class has all of the "features" of any of the other derived business classes
        /// which means that they have the same two kind of constructors: parameter and parameter-less.  These two
        /// constructors are used under different circumstances.  The relay XML deserialization process should use 
        /// the "default constructor", while the code that creates a device function via the relay's
        /// equipments factory CreateDeviceFunction() method should call the "parameter constructor" to
        /// automatically initialize the device functions features.
        /// </summary>
        public DeviceFunctionBase()
        {
            // The Enabled formula resolves against this function's own context, which is set up as
            // the FormulaContext property initializer before this constructor body runs.
            m_oEnabled.SetContext(FormulaContext);
        }

        /// <summary>
        /// this is here to update the enabled flag in case 
        /// the device data isn't updated by anything else (like the tests themselves).
        /// This can be a problem if a test has been started and the 
        /// settings screens show as empty because the serialization
        /// process took out the unused device function and its child test.
        /// </summary>
        public override void PostProcessDeserialization(SerializationBase oRoot, SerializationBase oParent)
        {
            // Functions built by the parameter constructor set the flag themselves; deserialized
            // ones get defaults here, with Enabled forced to true.
            if (!m_bParametersInitialized)
                InitializeParameters((Relay)oParent);

            base.PostProcessDeserialization(oRoot, oParent);
        }

        /// <summary>
        /// Set the Formula Context for this Device Function (called by StartupSerialization.PostProcess)
        /// </summary>
        /// <param name="oContext"></param>
        public void SetContext(FormulaContext oContext)
        {
            FormulaContext.SetParentContext(oContext);
        }

        /// <summary>
        /// Deriving classes that have no direct need-to-override methods may choose
        /// to override this virtual method to perform special initialization going
        /// on with the relay's equipment parameters collection (for example, the collection
        /// holds values such as "CTRatio" which for only one instance of a given device function
        /// type backs the value in the invariant formula for all instances... the current set
        /// of backing equipment parameters needs to be scanned to initialize this way).
        /// 
        /// This method is called from PostProcessDeserialization() while the parameters are not initialized.
        /// </summary>
        protected virtual void InitializeParameters(Relay oRelay)
        {
            // Replaces any formula with a constant true, so a deserialized function starts
            // enabled.
            m_oEnabled.SetCurrentValueAndClearFormula(true);
        }

        #endregion
        
        #region Public Properties

        [XmlAttribute("function-type")]
        [DefaultValue(EFunctionType.None)]
        public virtual EFunctionType FunctionType
        {
            get { return EFunctionType.None; }
            // The setter ignores its value so that deserialization accepts the attribute;
            // subclasses override the getter to report their own type.
            set { }
        }

        /// <summary>
        /// The device function implements this to break tests into categories for efficient display and execution
        /// </summary>
        [XmlIgnore]
        public virtual ETestPointType TestPointType
        {
            get { return ETestPointType.None; }
        }

        [XmlElement("enabled")]
        public FormulaHolder<bool> Enabled
        {
            get
            {
                return m_oEnabled;
            }
            set
            {
                // Copies into the existing holder instead of replacing it, so the context set in
                // the constructor is kept.
                m_oEnabled.CopyFrom(value);
            }
        }
        /// <summary>
        /// In this context, shallow means do nothing
        /// </summary>
        public virtual void ShallowCopyFaults()
        {
        }

        /// <summary>
        /// To access the protected parent by name, ignoring the generic
        /// </summary>
        [XmlIgnore]
        public Relay ParentRelay
        {
            get { return (Relay)_Parent; }
            set { _Parent = value; }
        }
        #endregion

		#region Formula Errors
		internal virtual IEnumerable<FormulaContext> FormulaContexts
		{
			// The base class has no contexts, so FormulaErrorCount is 0 unless a subclass
			// overrides this.
			get { return new List<FormulaContext>(); }
		}

		public int FormulaErrorCount
		{
			get 
			{ 
				int iCount = 0;
				foreach (FormulaContext oC in this.FormulaContexts)
					iCount += oC.CountFormulaErrors();

				return iCount;
			}
		}
		#endregion

        public virtual IEnumerable<FaultSpecBase> FaultList
        {
            get
            {
                // Null rather than empty, so callers must check before enumerating.
                return null;
            }
        }

        #region Class's abstract methods
        /// <summary>
        /// Classes deriving from this must implement this to perform
        /// the default initialization of their fault specs.  If the
        /// device function has no internal fault specs this may be
        /// an empty method.
        /// </summary>
        public abstract void InitializeFaults();


        #endregion

        #region Library Initialization

        /// <summary>
        /// Contains shared Characteristics for TCCs and Differential plots
        /// </summary>
        private static CharacteristicLibrary sm_oCharacteristicsLibrary;

        /// <summary>
        /// Characteristics library access
        /// </summary>
        public static CharacteristicLibrary CharacteristicsLibrary
        {
            // One library is shared by all device functions; it stays null until it is assigned.
            get { return sm_oCharacteristicsLibrary; }
            set { sm_oCharacteristicsLibrary = value; }
        }
        #endregion

		#region IFormulaOwner Members
        
        [XmlIgnore]    // This is serialized at the Global level
        public FormulaContext FormulaContext { get; } = new FormulaContext(Obsaro.F6.LocalizedStrings.SR.FormulaContextName_DeviceFunction);
        #endregion
  }
}

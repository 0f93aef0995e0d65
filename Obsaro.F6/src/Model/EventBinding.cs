using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.ComponentModel;
using Obsaro.F6.Model;
using Obsaro.F6.LocalizedStrings;
using Obsaro.Units;
using Obsaro.FormulaEngine;
using Obsaro.FormulaEngine.Compiler;
using Obsaro.Infrastructure;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Defines an event binding (called from both incoming and outgoing bindings).
    /// </summary>
    public class EventBinding : IFormulaOwner
    {
        // 
        // Constructors
        //

        /// <summary>
        /// Parameterless constructor, for the XML serializer (do not remove)
        /// </summary>
        public EventBinding()
        {
        }

        /// <summary>
        /// Constructor with required enumeration.
        /// </summary>
        /// <param name="eBindingType">Event type</param>
        public EventBinding(EEventBinding eBindingType)
        {
            m_eBindingType = eBindingType;
        }

        //
        // Properties
        //

        /// <summary>
        /// Required event binding type
        /// </summary>
        [XmlIgnore]
        public EEventBinding BindingType 
        {
            get { return m_eBindingType; }
            set { m_eBindingType = value; }
        }

        /// <summary>
        /// Display label
        /// </summary>
        [XmlAttribute("label")]
        public string Label
        {
            get { return m_sLabel; }
            set { m_sLabel = value; }
        }

        /// <summary>
        /// The function associated with this. It must be either in the user library
        /// or one of built-in functions if the library is ip-to-date.
        /// </summary>
        [XmlAttribute("function-call")]
        public string Function
        {
            get { return m_sFunction; }
            set { m_sFunction = value; }
        }

        /// <summary>
        /// Flag to indicate script execution and/or PostScriptDelay is enabled
        /// </summary>
        [XmlAttribute("enabled")]
        [DefaultValue(false)]
        public bool Enabled
        {
            get { return m_bEnabled; }
            set { m_bEnabled = value; }
        }

        /// <summary>
        /// Flag to indicate that nothing should be done if an exception (error)
        /// is encountered by the bound script.
        /// </summary>
        [XmlAttribute("halt-on-error")]
        [DefaultValue(true)]
        public bool HaltOnError
        {
            get { return m_bHaltOnError; }
            set { m_bHaltOnError = value; }
        }

        /// <summary>
        /// A formula that specifies the delay imposed after 
        /// </summary>
        [XmlElement("post-Script-delay")]
        public FormulaHolderTime PostScriptDelay_ms
        {
            get { return m_oPostScriptDelay; }
            // Copies into the existing holder rather than replacing it, so the holder keeps its
            // context and units.
            set { m_oPostScriptDelay.CopyFrom(value); }
        }

        /// <sumamry>
        /// Indicates the event wants to run, but the server may not
        /// be loaded or connected
        /// </summary>
        public bool IsActive
        {
            get { return m_bEnabled && !String.IsNullOrEmpty(m_sFunction); }
        }

        /// <summary>
        /// The empty string, or the any error message/string returned
        /// by the execution of the event script
        /// </summary>
        [XmlIgnore]
        public string ExecutionReturn
        {
            get { return m_sExecutionReturn; }

        }

        #region IFormulaOwner Members

        public void SetContext(FormulaContext oContext)
        {
            FormulaContextSupport.SetContexts(oContext, new IFormulaOwner[] { m_oPostScriptDelay });
        }
        #endregion

        #region Methods

        /// <summary>
        /// Make a copy of this object
        /// </summary>
        /// <param name="oOldValue">The source of this copy</param>
        public EventBinding CopyTo( EventBinding oOldValue)
        {
            // Copies only BindingType; the label, function, flags and delay are not copied.
            BindingType = oOldValue.BindingType;
            return this;
        }

        /// <summary>
        /// Helper method for making a copy of a possibly null object
        /// </summary>
        /// <param name="oOldValue">The source</param>
        /// <param name="oNewValue">The destination</param>
        /// <returns></returns>
        static public EventBinding CopyTo(EventBinding oOldValue, EventBinding oNewValue)
        {
            // The returned value is null when the destination is null. It is not related to the
            // source argument.
            if(oNewValue != null)
            {
               return oNewValue.CopyTo(oOldValue);
            }
            return null;
        }

        /// <summary>
        /// Excutes the Function (script) of the binding.
        /// </summary>
        /// <param name="oContext">The execution context of the test, see TestOneBase.CreateExecutionContext</param>
        /// <param name="bTest">Indicates it the execution is only a test (special privileges)</param>
        /// <returns></returns>
        public EBindingExecutionResult Execute(FormulaContext oContext, bool bTest)
        {
            m_sExecutionReturn = null;

            // A test run ignores the Enabled flag, so a disabled binding can still be tried.
            if (m_bEnabled == false && !bTest)
            {
                return EBindingExecutionResult.Disabled;
            }

            if (String.IsNullOrEmpty(m_sFunction))
            {
                return EBindingExecutionResult.Invalid;
            }

            // Setup its execution context
            FormulaContext oContextPrivate = new FormulaContext("Event");
            FormulaHolder<string> oFormulaHolder = new FormulaHolder<string>();
            oContextPrivate.SetParentContext(oContext);
            oFormulaHolder.SetContext(oContextPrivate);

            // 8-20-2012 always let exception exit the library
            var shadowDomain = CrossAppDomainSingleton<ShadowDomain>.Instance;
            // Must be reset in the finally block. Otherwise later library computations would keep
            // rethrowing exceptions.
            shadowDomain.RethrowLibraryComputationExceptions = true;

            try // If we don't try/catch this method, an unexpected exception may take down the test and F6
            {
                // Let's try the script
                oFormulaHolder.Formula = m_sFunction; // This will do all the parsing and execution needed

                // Check for the succes/(non-throw) failure (eg, 'Undefined variable' and capture this event
                if (oFormulaHolder.Status.StatusCode != EFormulaStatus.OK)
                {
                    m_sExecutionReturn = oFormulaHolder.Status.Info;
                    return EBindingExecutionResult.Failure;
                }

                // Capture any return from function
                m_sExecutionReturn =  oFormulaHolder.CurrentValue;
            }
            catch (Exception e)
            {
                m_sExecutionReturn = e.Message;
                return EBindingExecutionResult.Failure;
            }
            finally
            {
                // Detaches the private context from the parent, so the caller's context is not
                // kept alive.
                shadowDomain.RethrowLibraryComputationExceptions = false;

                oFormulaHolder.SetContext(null);
                oContextPrivate.SetParentContext(null);
            }

            // Let any post-script-delay finish up here
            if (m_oPostScriptDelay.CurrentValue > 0)
            {
                // The delay runs only after success, and it blocks the calling thread for the
                // whole time. The value is in milliseconds, and fractions are truncated.
                System.Threading.Thread.Sleep((int)(m_oPostScriptDelay.CurrentValue));
            }

            if (oFormulaHolder.IsValid == false)
            {
                return EBindingExecutionResult.Invalid;
            }

            return EBindingExecutionResult.Success;
        }

        #endregion

        //
        // Data members
        //

        private EEventBinding m_eBindingType;
        private string m_sLabel;
        private string m_sFunction;
        private bool m_bEnabled;
        private bool m_bHaltOnError = true;
        private FormulaHolderTime m_oPostScriptDelay = new FormulaHolderTime("PostScriptDelay", EDisplayUnitsTime.Milliseconds);
        private string m_sExecutionReturn;
    }
}

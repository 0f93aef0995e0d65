/*
 * Describes one exit from a parent State: an optional wired-input trigger, the event to wait for
 * on it, a delay, and the state to move to. In XML the trigger and next state travel only as
 * GUIDs, and PostProcessDeserialization turns them into object references through the parent
 * state's test, so Trigger and NextState stay null until that call has run. The delay is a formula
 * holder that needs SetContext before its formula can be evaluated. EqualTestConditions compares
 * two transitions by what they expect, not by object identity.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;

using Obsaro.FormulaEngine;
using Obsaro.Infrastructure;
using Obsaro.Units;
using Obsaro.Util;


namespace Obsaro.F6.Model
{
	/// <summary>
	/// Conditions and parameters to be used to move to next state.
	/// </summary>
	public class StateTransition : SerializationBaseWithParent, IFormulaOwner
	{
        #region Public Properties
        private WiredInput m_oTrigger = null;
        [XmlIgnore]
        public WiredInput Trigger
        {
            get { return m_oTrigger; }
            set { m_oTrigger = value; }
        }
        [XmlAttribute("transition-delay-microseconds")]
        [DefaultValue(0)]
        public long TransitionDelay_OBS
        {
            // Read-only in practice: the getter always returns 0, which equals the DefaultValue,
            // so XmlSerializer leaves this attribute out when writing; on reading, microseconds
            // become seconds, e.g. 2500000 sets 2.5 s.
            get { return 0; } //no getter
            set { m_oTransitionDelay.CurrentValue = value/1000000.0; }
        }

        [XmlElement("transition-delay-sec")]
        public FormulaHolderTime TransitionDelaySec
        {
            get { return m_oTransitionDelay; }
            // Copies into the existing holder instead of replacing it, so the holder that
            // SetContext and the microsecond setter reach stays the same object.
            set { m_oTransitionDelay.CopyFrom(value); }
        }

        private System.Guid m_oTriggerId = System.Guid.Empty;
        [XmlAttribute("trigger-guid")]
        public System.Guid TriggerId
        {
            // The written id comes from the live Trigger reference, not from the stored id, so it
            // reflects the current trigger.
            get { return GetID(m_oTrigger); }
            set { m_oTriggerId = value; }
        }
        /// <summary>
        /// The event to wait for on the trigger.
        /// </summary>
        private ETriggerEvent m_eEvent = ETriggerEvent.OffOpen_OnClose;
        [XmlAttribute("event")]
        public ETriggerEvent Event
        {
            get { return m_eEvent; }
            set { m_eEvent = value; }
        }
        private State m_oNextState = null;
        [XmlIgnore]
        public State NextState
        {
            get { return m_oNextState; }
            set { m_oNextState = value; }
        }

        private System.Guid m_oNextStateId = System.Guid.Empty;
        [XmlAttribute("next-state-guid")]
        public System.Guid NextStateId
        {
            get { return GetID(m_oNextState); }
            set { m_oNextStateId = value; }
        }

        [XmlIgnore]
        public State ParentState
        {
            get { return (State)this._Parent; }
            set { this._Parent = value; }
        }

        public void SetContext(FormulaContext oContext)
        {
            m_oTransitionDelay.SetContext(oContext);
        }

        #endregion

        FormulaHolderTime m_oTransitionDelay = new FormulaHolderTime("TransitionDelay", EDisplayUnitsTime.Seconds);
        /// <summary>
        /// Resolve references.
        /// </summary>
        /// <param name="oRoot"></param>
        /// <param name="oParent"></param>
        public override void PostProcessDeserialization(SerializationBase oRoot, SerializationBase oParent)
        {
            base.PostProcessDeserialization(oRoot, oParent);

            // oParent must be a State whose ParentTest is set, or the cast or lookup fails.
            State oState = (State)oParent;
            m_oTrigger = oState.ParentTest.FindWiredInput(m_oTriggerId);
            // The stored ids are only needed for this lookup; after it the getters derive ids from
            // the references.
            m_oTriggerId = System.Guid.Empty;
            m_oNextState = oState.ParentTest.FindState(m_oNextStateId);
            m_oNextStateId = System.Guid.Empty;
        }

        /// <summary>
        /// Returns true if two StateTransitions are identical in condition expectations.
        /// </summary>
        /// <param name="oOther"></param>
        /// <returns></returns>
        internal bool EqualTestConditions(StateTransition oOther)
        {
            //both need triggers or not
            if ((Trigger == null) != (oOther.Trigger == null))
                return false;

            //if both not null, compare
            if (Trigger != null)
            {
                // Triggers match by channel, so equivalent transitions in different tests with
                // distinct WiredInput objects still compare equal.
                if (Trigger.ChannelID != oOther.Trigger.ChannelID)
                    return false;
            }
            
            //transition delay must match
            if (TransitionDelaySec.CurrentValueInSeconds != oOther.TransitionDelaySec.CurrentValueInSeconds)
                return false;

            //trigger must look for same event
            if (Event != oOther.Event)
                return false;

            //both need nextstates or not
            if ((NextState == null) != (oOther.NextState == null))
                return false;

            //if both aren't null ...
            if (NextState != null)
            {
                // Next states match by Index, so states in different tests at the same position
                // count as equal.
                if (NextState.Index != oOther.NextState.Index)
                    return false;
            }
            return true;
        }
    }
}

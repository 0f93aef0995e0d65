/*
 * Abstract base for a timer that belongs to a test, holding its trigger input, its trigger event
 * and its parent test. In XML the trigger is stored only as a GUID. PostProcessDeserialization
 * resolves that GUID into the WiredInput through the parent test and then clears it.
 * EqualTestConditions compares two timers by trigger channel and event, and subclasses can extend
 * it.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;

using Obsaro.FormulaEngine;
using Obsaro.Util;
using Obsaro.Infrastructure;

using Obsaro.F6.LocalizedStrings;

namespace Obsaro.F6.Model
{
    public abstract class TimerBase : LabelledBusinessBase, ITriggerHolder, IFormulaOwner
    {
        protected WiredInput m_oTrigger;
        /// <summary>
        /// Holds the trigger GUID only between reading the XML and PostProcessDeserialization.
        /// </summary>
        protected Guid m_oTriggerId = Guid.Empty;

        protected ETriggerEvent m_eEvent = ETriggerEvent.OffOpen_OnClose;

        #region Properties

        [XmlIgnore]
        public WiredInput Trigger
        {
            get { return m_oTrigger; }
            set { m_oTrigger = value; }
        }

        [XmlAttribute("trigger-guid")]
        public Guid TriggerId
        {
            // The getter reads the live trigger, not m_oTriggerId, so a value just set is not what
            // this returns.
            get { return GetID(m_oTrigger); }
            set { m_oTriggerId = value; }
        }

        /// <summary>
        /// The DefaultValue matches the field's initial value, so XmlSerializer leaves the
        /// attribute out when the event is OffOpen_OnClose.
        /// </summary>
        [XmlAttribute("event-type"), DefaultValue(ETriggerEvent.OffOpen_OnClose)]
        public ETriggerEvent Event
        {
            get { return m_eEvent; }
            set { m_eEvent = value; }
        }

        [XmlIgnore]
        public bool IsPulse
        {
            // Only the two three-step events count as pulses.
            get
            {
                return
                    m_eEvent == ETriggerEvent.OffOpen_OnClose_OffOpen ||
                    m_eEvent == ETriggerEvent.OnClose_OffOpen_OnClose;
            }
        }

        [XmlIgnore]
        public TestBase ParentTest
        {
            get { return (TestBase)_Parent; }
            set { _Parent = value; }
        }

        [XmlIgnore]
        internal bool IsMatched { get; set; }

        [XmlIgnore]
        public virtual bool MissingTrigger
        {
            get { return Trigger == null; }
        }

        public int Index
        {
            // Zero-based position found by a search through the parent test's timer list.
            get { return ParentTest.Timers.IndexOf(this); }
        }

        #endregion

        #region Construction

        protected TimerBase() { }

        #endregion

        public override void PostProcessDeserialization(SerializationBase oRoot, SerializationBase oParent)
        {
            // The base call runs first; the lookup then goes through ParentTest, which must
            // already be set.
            base.PostProcessDeserialization(oRoot, oParent);
            m_oTrigger = this.ParentTest.FindWiredInput(m_oTriggerId);
            m_oTriggerId = Guid.Empty;
        }

        internal virtual bool EqualTestConditions(TimerBase oOther)
        {
            // Triggers are compared by ChannelID rather than by reference, so timers in different
            // tests can match, and two timers with no trigger count as equal.
            if ((this.Trigger == null) != (oOther.Trigger == null)) return false;
            if ((this.Trigger != null) && (this.Trigger.ChannelID != oOther.Trigger.ChannelID)) return false;
            if (this.Event != oOther.Event) return false;
            return true;
        }

        /// <summary>
        /// No-op by default; subclasses override it to add their own values to the formula context.
        /// </summary>
        public virtual void SetContext(FormulaContext oContext)
        { }
    }
}

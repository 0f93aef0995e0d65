/*
 * Holds a test's free text and its attachments for XML persistence. It reports the attachments as
 * children, so the serialization base walks them along with the base's own children.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
    public class Notebook : BusinessBase
    {
        #region Xml Serializable members
        string _Text = String.Empty;
        [XmlAttribute("text")]
        public string Text
        {
            get { return _Text; }
            set { _Text = value; }
        }
        #endregion  Xml Serializable members


        #region Non-serializable members
        [XmlIgnore]
        public TestBase ParentTest
        {
            get { return (TestBase) _Parent; }
            set { _Parent = value; }
        }

        
        /// <summary>
        /// The list instance is created once and never replaced, because the Attachments setter
        /// only refills it.
        /// </summary>
        List<Attachment> m_cAttachments = new List<Attachment>();

        [XmlElement("attachment")]
        public List<Attachment> Attachments
        {
            get { return m_cAttachments;  }
            // Copying into the existing list keeps any reference already obtained from the getter
            // valid. A null value makes AddRange throw, and in that case the list has already been
            // cleared.
            set 
            { 
                m_cAttachments.Clear();
                m_cAttachments.AddRange(value); 
            }
        }
        #endregion

        #region SerializationBase Implemenation
        [XmlIgnore]
        public override object[] Children
        {
            get { return AddChildren(base.Children, m_cAttachments);}
        }
        #endregion
    }
}

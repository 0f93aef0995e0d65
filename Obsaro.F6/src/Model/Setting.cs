/*
 * Describes one setting for XML serialization. Its symbol, current value and comment live in a
 * per-instance formula holder, while the descriptive and legacy category fields are plain
 * properties. After deserialization, Heal fills FullName and UniqueID from Symbol when the legacy
 * name attribute was read or no ID was given. InitializeContext stores a formula context, but the
 * holder only receives it while SetActive(true) is in effect, so InitializeContext has to come
 * first. SettingsNode uses CopySettingAttributes, and a bound grid uses SetupSymbolBinding, to
 * work on the same holder data.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
    public class Setting : ICloneable
    {
        #region Members

        /// <summary>
        /// Created once per instance and never replaced, so Symbol, Value, Comment, InvariantValue
        /// and any grid binding all go through this one holder.
        /// </summary>
        private readonly Obsaro.FormulaEngine.FormulaHolderString m_oHolder =
            new Obsaro.FormulaEngine.FormulaHolderString();
        private Obsaro.FormulaEngine.FormulaContext m_oContext;
        /// <summary>
        /// Starts false, so a first SetActive(false) does nothing and the holder gets no context
        /// until SetActive(true).
        /// </summary>
        private bool m_bIsActive;
        /// <summary>
        /// Set only when the legacy name attribute is read; Heal checks it.
        /// </summary>
        private bool m_bNeedsNameHealing;

        #endregion

        /// <summary>
        /// Legacy input-only attribute: the getter returns null, which equals the DefaultValue, so
        /// XmlSerializer never writes it. Reading it sets the symbol and marks the setting for name
        /// healing.
        /// </summary>
        [XmlAttribute("name"), DefaultValue(null)]
        public string OBSName
        {
            get
            {
                return null;
            }
            set
            {
                m_oHolder.Symbol = value;
                m_bNeedsNameHealing = true;
            }
        }

        [XmlAttribute("symbol-name"), DefaultValue("")]
        public string Symbol
        {
            get
            {
                return m_oHolder.Symbol;
            }
            set
            {
                m_oHolder.Symbol = value;
            }
        }

        /// <summary>
        /// Not serialized; files carry the value through InvariantValue under the "value"
        /// attribute.
        /// </summary>
        [XmlIgnore]
        public string Value
        {
            get
            {
                return m_oHolder.CurrentValue;
            }
            set
            {
                m_oHolder.CurrentValue = value;
            }
        }

        [XmlAttribute("comment"), DefaultValue("")]
        public string Comment
        {
            get
            {
                return m_oHolder.Comment;
            }
            set
            {
                m_oHolder.Comment = value;
            }
        }

        [XmlAttribute("full-name"), DefaultValue("")]
        public string FullName { get; set; }

        [XmlAttribute("functional-category")]
        public string FunctionalCategory { get; set; }

        [XmlAttribute("unique-id")]
        public string UniqueID { get; set; }

        [XmlAttribute("range")]
        public string Range { get; set; }

        [XmlAttribute("valid-values")]
        public string ValidValues { get; set; }

        [XmlAttribute("visibility"), DefaultValue(ESettingVisibility.Local)]
        public ESettingVisibility Visibility { get; set; }

        /// <summary>
        /// Always reads or sets the "canonical" representation of this setting's value, which is the value
        /// used when the setting is written out in files.
        /// </summary>
        [XmlAttribute("value")]
        public string InvariantValue
        {
            get
            {
                return m_oHolder.GetInvariantValue();
            }
            set
            {
                m_oHolder.SetInvariantValue(value);
            }
        }

        [XmlElement("units")]
        public string Units { get; set; }

        [XmlIgnore]
        public int UIIndex { get; set; }

        [XmlIgnore]
        public SettingsNode Parent { get; set; }

        /// <summary>
        /// Derived from CategoryIfmIdentifier and not serialized: "1" or "L1" gives "1", and
        /// anything else, including null, gives "0".
        /// </summary>
        [XmlIgnore]
        public string FakeLogicalGroup
        {
            get
            {
                if ((CategoryIfmIdentifier == "1") || (CategoryIfmIdentifier == "L1"))
                    return "1";
                return "0";
            }
        }

        #region the "Old" settings that come from RCE

        [XmlAttribute("category-type")]
        public string CategoryType { get; set; }

        [XmlAttribute("category-sg-indicator")]
        public string CategorySgIndicator { get; set; }

        [XmlAttribute("category-name")]
        public string CategoryName { get; set; }

        [XmlAttribute("category-logical-group")]
        public string CategoryLogicalGroup { get; set; }

        [XmlAttribute("category-ifm-identifier")]
        public string CategoryIfmIdentifier { get; set; }

        [XmlAttribute("category-icm-identifier")]
        public string CategoryIcmIdentifier { get; set; }

        [XmlAttribute("category-description")]
        public string CategoryDescription { get; set; }

        [XmlAttribute("logical-group")]
        public string LogicalGroup { get; set; }

        [XmlAttribute("obsaro-spec-name")]
        public string ObsaroSpecName { get; set; }

        [XmlAttribute("description")]
        public string Description { get; set; }

        [XmlAttribute("type")]
        public string SettingType { get; set; }

        [XmlAttribute("default-value")]
        public string DefaultValue { get; set; }

        [XmlAttribute("data-type")]
        public string DataType { get; set; }

        [XmlAttribute("scale-factor")]
        public string ScaleFactor { get; set; }

        [XmlAttribute("mappable"), DefaultValue(false)]
        public bool IsMappable { get; set; }

        [XmlAttribute("is-element-control"), DefaultValue(false)]
        public bool IsElementControl { get; set; }

        [XmlAttribute("icm-never-modifies"), DefaultValue(false)]
        public bool IsModifiable { get; set; }

        [XmlAttribute("configurable")]
        public string Configurable { get; set; }

        #endregion

        /// <summary>
        /// When the legacy name was read, FullName and UniqueID are both overwritten with Symbol.
        /// After that, a blank UniqueID is filled from a non-blank Symbol. For example, Symbol "K1"
        /// with no unique-id attribute gives UniqueID "K1".
        /// </summary>
        public void Heal()
        {
            if (m_bNeedsNameHealing)
            {
                FullName = Symbol;
                UniqueID = Symbol;
            }
            if ((!string.IsNullOrWhiteSpace(Symbol)) && (string.IsNullOrWhiteSpace(UniqueID)))
            {
                UniqueID = Symbol;
            }
        }

        public void InitializeContext(Obsaro.FormulaEngine.FormulaContext oContext)
        {
            m_oContext = oContext;
        }

        /// <summary>
        /// Hack to "activate" or "deactivate" the formula engine on demand, to keep
        /// the large number of currently inactive Settings instances from wasting time.
        /// </summary>
        public void SetActive(bool bActive)
        {
            // Returning on an unchanged state avoids repeated SetContext calls on the holder.
            if (bActive == m_bIsActive)
                return;
            m_bIsActive = bActive;
            // Activation attaches whatever InitializeContext stored, which is null if it was never
            // called; deactivation detaches by passing null.
            if (bActive)
                m_oHolder.SetContext(m_oContext);
            else
                m_oHolder.SetContext(null);
        }

        /// <summary>
        /// Sets up a symbol binding in a Bound Grid object.
        /// </summary>
        public void SetupSymbolBinding(int ixRow, int ixCol, Obsaro.UI.Grid.ICellChangeListener oListener,
            object oTag, Obsaro.UI.Grid.BoundGrid oGrid)
        {
            // The holder and the property name "Symbol" are passed, so the binding targets the
            // holder rather than this Setting object.
            oGrid.SetSymbolBinding(ixRow, ixCol, oListener, oTag, m_oHolder, "Symbol");
        }

        /// <summary>
        /// Shallow copy: the clone shares m_oHolder, Parent and the context reference with the
        /// original, so a change to Symbol, Value or Comment on one shows on the other.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Copies eight descriptive fields; UniqueID, Value, Parent and the RCE category fields of
        /// the target stay as they are. Symbol and Comment go into the target's own holder.
        /// </summary>
        public static void CopySettingAttributes(Setting oTargetSetting, Setting oSrcSetting)
        {
            oTargetSetting.FullName = oSrcSetting.FullName;
            oTargetSetting.Symbol = oSrcSetting.Symbol;
            oTargetSetting.Comment = oSrcSetting.Comment;
            oTargetSetting.Units = oSrcSetting.Units;
            oTargetSetting.Visibility = oSrcSetting.Visibility;
            oTargetSetting.FunctionalCategory = oSrcSetting.FunctionalCategory;
            oTargetSetting.Range = oSrcSetting.Range;
            oTargetSetting.ValidValues = oSrcSetting.ValidValues;
        }
    }
}

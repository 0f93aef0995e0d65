/*
 * Holds the ordered list of label, value and unit rows that describes one test action, and binds
 * it to the text set for the action's quantity. The constructor maps the action type to
 * ActionStringI, V, F or Ph. Subclasses then override CreateActionCondition to append their rows
 * through AddItemToActionConditions, and InsertPhaseCompensation can slot an extra row in
 * afterwards. Callers read the result from ActionConditions.
 */
using System.Collections.Generic;

namespace Obsaro.ProTesT.Common
{
    public class DobActionCondition : CommonBase
    {
        private ActionStringBase _actionStringBase;
        private EnumActionType _enumActionType;
        /// <summary>
        /// Never reassigned or cleared, so each call to CreateActionCondition appends its rows
        /// again after any earlier ones.
        /// </summary>
        private List<LabelValueUnit> _actionConditions = new List<LabelValueUnit>();
        
        public DobActionCondition(EnumActionType enumActionType)
        {
            _enumActionType = enumActionType;
            InitializeActionString();
        }

        public List<LabelValueUnit> ActionConditions
        {
            // Returns the live list rather than a copy, so a caller's changes affect this object.
            get { return _actionConditions;  }
        }
        protected ActionStringBase ActionString
        {
            get { return _actionStringBase; }
        }

        protected EnumActionType enumActionType
        {
            get { return _enumActionType; }
        }

        /// <summary>
        /// Any type other than the four handled leaves _actionStringBase null, and every
        /// CreateActionCondition override in these classes then adds nothing.
        /// </summary>
        private void InitializeActionString()
        {
            if (_enumActionType == EnumActionType.Current)
            {
                _actionStringBase = new ActionStringI();
            }
            else if(_enumActionType == EnumActionType.Voltage)
            {
                _actionStringBase = new ActionStringV();
            }
            else if (_enumActionType == EnumActionType.Frequency)
            {
                _actionStringBase = new ActionStringF();
            }
            else if (_enumActionType == EnumActionType.Phase)
            {
                _actionStringBase = new ActionStringPh();
            }
        }

        public virtual void CreateActionCondition()
        {
        }

        public virtual void CreateActionCondition(EActionTimeUnits acTUnit)
        {            
        }

        public void AddItemToActionConditions(string aclbl, string acValue, string acUnits)
        {
            LabelValueUnit l = new LabelValueUnit();
            l.LabelItem = aclbl;
            l.ValueItem = acValue;
            l.UnitItem = acUnits;
            _actionConditions.Add(l);
        }

        public void InsertPhaseCompensation(string acValue)
        {
            LabelValueUnit l = new LabelValueUnit();
            l.LabelItem = ActionString.AcLblPhaseCompensationAngle;
            l.ValueItem = acValue;
            l.UnitItem = ActionString.AcUnitsDeg;
            // Inserts before the current last row: with three rows it goes in at index 2 and the
            // former last row moves to index 3. On an empty list the index is -1 and List.Insert
            // throws ArgumentOutOfRangeException, so the rows must be built first.
            _actionConditions.Insert(_actionConditions.Count - 1, l);
        }
    }
}

/*
 * Gathers the results of an upload: a log of per-object changes, a list of conflicts, and a change
 * type and a concurrency flag for each test plan, keyed by the plan Guid's string form. The Add
 * methods fill these collections, and the query methods read them. A test plan with no entry
 * counts as None, or as having no error. The constructor creates all four collections, so none
 * starts null.
 */
using System;
using System.Collections.Generic;
using Protection.Web.Interface.Enums;

namespace Protection.Web.Interface.Classes
{
    public class PbUploadInfo
    {
        public List<PbConflictInfo> ConflictInfo { get; set; }
        public List<PbPsxUploadLog> UploadLogs { get; set; }
        public Dictionary<string, EChangeType> TestPlanChangeDictionary { get; set; }
        public Dictionary<string, bool> TestPlanConcurrencyDictionary { get; set; }

        public bool HasDeviceChanged { get; set; }
        public bool IsConcurrencyProblemInDevice { get; set; }

        public PbUploadInfo()
        {
            UploadLogs = new List<PbPsxUploadLog>();
            ConflictInfo = new List<PbConflictInfo>();
            TestPlanChangeDictionary = new Dictionary<string, EChangeType>();
            TestPlanConcurrencyDictionary = new Dictionary<string, bool>();
        }

        /// <summary>
        /// Clears the log and both test-plan dictionaries but leaves ConflictInfo and the two bool
        /// flags as they are.
        /// </summary>
        public void Initialize()
        {
            UploadLogs.Clear();
            TestPlanChangeDictionary.Clear();
            TestPlanConcurrencyDictionary.Clear();
        }

        /// <summary>
        /// Copies only the conflicts and log entries, in order, into a fresh instance; in the copy
        /// the test-plan dictionaries start empty and both flags start false.
        /// </summary>
        public PbUploadInfo Copy()
        {
            PbUploadInfo oNewCopy = new PbUploadInfo();
            oNewCopy.Initialize();
            oNewCopy.ConflictInfo.AddRange(ConflictInfo);
            oNewCopy.UploadLogs.AddRange(UploadLogs);
            return oNewCopy;
        }

        public void AddToUploadLog(PbPsxUploadLog olog)
        {
            UploadLogs.Add(olog);
        }

        /// <summary>
        /// Builds a log entry from the parts and appends it through the single-entry overload, so
        /// both paths fill the same list.
        /// </summary>
        public void AddToUploadLog(EObjectType objectType, Guid objectId, string sName, string sType, EChangeType changeType, string sUserName, string sChangedTime)
        {
            PbPsxUploadLog oLog = new PbPsxUploadLog();
            oLog.ObjectType     = objectType;
            oLog.ObjectId       = objectId;
            oLog.Name           = sName;
            oLog.Type           = sType;
            oLog.ChangeType     = changeType;
            oLog.UserName       = sUserName;
            oLog.ChangedTime    = sChangedTime;
            AddToUploadLog(oLog);
        }

        public void AddToConflictInfo(EObjectType objectType, string name, string sUserName, string sChangedTime, Guid oDbId)
        {
            PbConflictInfo oConflictInfo    = new PbConflictInfo();
            oConflictInfo.ObjectType      = objectType;
            oConflictInfo.Name              = name;
            oConflictInfo.UserName          = sUserName;
            oConflictInfo.ChangedTime       = sChangedTime;
            oConflictInfo.DatabaseId        = oDbId;
            ConflictInfo.Add(oConflictInfo);
        }

        /// <summary>
        /// The first change type recorded for a test plan wins, and later calls for the same Guid
        /// are ignored. For example, recording New and then Changed leaves New, so
        /// IsChangedTestPlan returns false for that plan. Keys use Guid.ToString() in its default
        /// hyphenated form, so direct reads of TestPlanChangeDictionary must use that form.
        /// </summary>
        public void AddToTestPlanChangeInfo(Guid oPsxTestPlanId, EChangeType enumChangeType)
        {
            if (!TestPlanChangeDictionary.ContainsKey(oPsxTestPlanId.ToString()))
            {
                TestPlanChangeDictionary.Add(oPsxTestPlanId.ToString(), enumChangeType);
            }
        }

        /// <summary>
        /// The same first-wins rule applies here: once a plan has a flag, a later true or false for
        /// it is dropped.
        /// </summary>
        public void AddToTestPlanConcurrencyInfo(Guid oPsxTestPlanId, bool bConflict)
        {
            if (!TestPlanConcurrencyDictionary.ContainsKey(oPsxTestPlanId.ToString()))
            {
                TestPlanConcurrencyDictionary.Add(oPsxTestPlanId.ToString(), bConflict);
            }
        }

        /// <summary>
        /// True when any plan was recorded as Changed or New. Unchanged, NameplateChangeIgnored and
        /// None do not count.
        /// </summary>
        public bool HasAnyTestPlanChanged()
        {
            if (TestPlanChangeDictionary.ContainsValue(EChangeType.Changed) || TestPlanChangeDictionary.ContainsValue(EChangeType.New))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Unlike HasAnyTestPlanChanged, a plan recorded only as New does not count here.
        /// </summary>
        public bool HasAnyTestPlanChangedThatAreNotNew()
        {
            if (TestPlanChangeDictionary.ContainsValue(EChangeType.Changed))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool DoesAnyTestPlanHasConcurrencyError()
        {
            if (TestPlanConcurrencyDictionary.ContainsValue(true))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// False for a plan with no entry and for one recorded as anything but Changed, New
        /// included.
        /// </summary>
        public bool IsChangedTestPlan(Guid oPsxTestPlanId)
        {
            if (TestPlanChangeDictionary.ContainsKey(oPsxTestPlanId.ToString()) && TestPlanChangeDictionary[oPsxTestPlanId.ToString()] == EChangeType.Changed)
            { 
                return true;
            }
            return false;
        }

        /// <summary>
        /// An unknown plan gets None, which looks the same as a plan recorded with None.
        /// </summary>
        public EChangeType GetTestPlanChangeType(Guid oPsxTestPlanId)
        {
            if (TestPlanChangeDictionary.ContainsKey(oPsxTestPlanId.ToString()))
            {
                return TestPlanChangeDictionary[oPsxTestPlanId.ToString()];
            }
            return EChangeType.None;
        }

        /// <summary>
        /// A plan with no entry counts as having no concurrency error.
        /// </summary>
        public bool IsConcurrencyErrorInTestPlan(Guid oPsxTestPlanId)
        {
            if (TestPlanConcurrencyDictionary.ContainsKey(oPsxTestPlanId.ToString()) && TestPlanConcurrencyDictionary[oPsxTestPlanId.ToString()])
            {
                return true;
            }
            return false;
        }
    }
}

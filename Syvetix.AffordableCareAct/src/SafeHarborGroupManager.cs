/*
 * Groups employees for safe-harbor checks by typed criteria. A SafeHarborGroup stores
 * SafeHarborGroupValues and, each time GroupValues is assigned, buckets them by ValueType into
 * SortedGroupValues. An employee belongs when, for every bucket, at least one of their values of
 * that type equals one in the bucket. SafeHarborGroupManager applies the same per-type overlap
 * test between a candidate group and its stored groups to find a conflict. Matching runs through
 * LINQ Intersect and List.Contains, so it depends on the case-insensitive Equals and GetHashCode
 * overrides; SafeHarborGroupPayCode applies the same scheme to pay codes.
 */
using System.Collections.Generic;
using System.Linq;

namespace Syvetix.AffordableCareAct
{

    public class SafeHarborGroupManager
    {
        /// <summary>
        /// Held by reference: the list passed in and the one returned by GetCurrentSafeHarborGroups
        /// are the same instance, so outside changes show up in later conflict checks.
        /// </summary>
        private List<SafeHarborGroup> currentGroups { get; set; }

        public SafeHarborGroupManager(List<SafeHarborGroup> currentGroups)
        {
            this.currentGroups = currentGroups;
        }

        /// <summary>
        /// With no groups, DoesGroupConflictWithAnExistingGroup always returns false.
        /// </summary>
        public SafeHarborGroupManager()
        {
            currentGroups = new List<SafeHarborGroup>();
        }

        public List<SafeHarborGroup> GetCurrentSafeHarborGroups()
        {
            return currentGroups;
        }

        /// <summary>
        /// Returns true with the first stored group, in list order, that shares at least one equal
        /// value with newGroup for every ValueType newGroup uses; types that only the stored group
        /// has are ignored. Example: new {Dept: A, B} against stored {Dept: B, Loc: X} conflicts
        /// through B. A newGroup with an empty value list conflicts with the first other group.
        /// Both newGroup and each stored group need GroupValues assigned, or the null lists throw.
        /// </summary>
        public bool DoesGroupConflictWithAnExistingGroup(SafeHarborGroup newGroup, out SafeHarborGroup conflictGroup)
        {
            var sortedGroupVals = newGroup.SortedGroupValues;
            foreach (var group in currentGroups)
            {
                // If it was the same row, skip.
                if (group.GroupID == newGroup.GroupID)
                    continue;

                // Cleared by any value type with no overlap; the loop keeps going, but once false
                // it stays false.
                bool returnTrue = true;
                foreach (var newValueType in sortedGroupVals)
                {
                    // Each bucket from GroupBy is non-empty, so FirstOrDefault gives its
                    // ValueType; this == filter is case-sensitive even though value equality is
                    // not.
                    var groupCasted = group.GroupValues.Where((k) => k.ValueType == newValueType.FirstOrDefault().ValueType).ToList();
                    if (newValueType.Intersect(groupCasted).ToList().Count == 0)
                    {
                        returnTrue = false;
                    }
                }

                if (returnTrue)
                {
                    conflictGroup = group;
                    return true;
                }
            }
            // The out parameter must be set on every path, so no conflict yields null.
            conflictGroup = null;
            return false;
        }
    }

    /// <summary>
    /// A class to hold the data of a Safe Harbor Group to be used in our verfication tests.
    /// </summary>
    public class SafeHarborGroup
    {
        private List<SafeHarborGroupValues> _groupValues;
        /// <summary>
        /// Derived from _groupValues bucketed by ValueType; rebuilt only by the GroupValues setter.
        /// </summary>
        private List<List<SafeHarborGroupValues>> _sortedGroupValues;
        public int GroupID { get; set; }
        public string GroupName { get; set; }
        public string CompanyID { get; set; }
        public AcaSafeHarbor SafeHarbor { get; set; }
        /// <summary>
        /// Only the three affordability harbors have text; None and every other member give
        /// "Unknown".
        /// </summary>
        public string SafeHarborDescription
        {
            get
            {
                switch (SafeHarbor)
                {
                    case AcaSafeHarbor.Afford_PovertyLine:
                        return "Poverty";
                    case AcaSafeHarbor.Afford_W2:
                        return "Federal W-2";
                    case AcaSafeHarbor.Afford_RateOfPay:
                        return "Rate of Pay";
                    default:
                        return "Unknown";
                }
            }
        }

        public List<SafeHarborGroupValues> GroupValues
        {
            get
            {
                return _groupValues;
            }
            // Rebuilds the buckets on each assignment, ordered by each ValueType's first
            // appearance; assigning null makes GroupBy throw ArgumentNullException. Adding to the
            // list returned by the getter does not refresh SortedGroupValues.
            set
            {
                _groupValues = value;
                _sortedGroupValues = 
                    _groupValues.GroupBy((k) => k.ValueType)
                    .Select((g) => 
                        g.ToList()
                    ).ToList();
            }
        }

        /// <summary>
        /// Reassigns the list after adding so the setter recomputes SortedGroupValues. When
        /// GroupValues is already set, the value goes into that same list instance, which any
        /// caller holding it will see.
        /// </summary>
        public void AddNewGroupValue(SafeHarborGroupValues value)
        {
            List<SafeHarborGroupValues> vals = this.GroupValues ?? new List<SafeHarborGroupValues>();
            vals.Add(value);
            this.GroupValues = vals;
        }

        /// <summary>
        /// Null until GroupValues has been assigned at least once.
        /// </summary>
        public List<List<SafeHarborGroupValues>> SortedGroupValues
        {
            get { return _sortedGroupValues; }
        }

        /// <summary>
        /// Filled through RateOfPayPaycodes; its contents are hidden while SafeHarbor is not
        /// Afford_RateOfPay.
        /// </summary>
        private List<SafeHarborGroupPayCode> _rateOfPayPaycodes = new List<SafeHarborGroupPayCode>();

        public SafeHarborGroup()
        {
        }

        /// <summary>
        /// Enum.TryParse accepts member names (case-sensitive) or numeric text; any other text,
        /// including null, falls back to Afford_PovertyLine.
        /// </summary>
        public SafeHarborGroup(string name, string type, int groupID = 0)
        {
            this.GroupName = name;
            this.GroupID = groupID;
            if (System.Enum.TryParse(type, out AcaSafeHarbor retVal))
            {
                SafeHarbor = retVal;
                return;
            }
            SafeHarbor = AcaSafeHarbor.Afford_PovertyLine;
        }

        public SafeHarborGroup(string name, AcaSafeHarbor type, int groupID = 0)
        {
            this.GroupName = name;
            this.SafeHarbor = type;
            this.GroupID = groupID;
        }

        /// <summary>
        /// Chains to set name, type and ID first, then assigns the values so the buckets get built.
        /// </summary>
        public SafeHarborGroup(string name, AcaSafeHarbor type, List<SafeHarborGroupValues> groupsVals, int groupID = 0) : this(name, type, groupID)
        {
            this.GroupValues = groupsVals;
        }

        /// <summary>
        /// The probe has no CompanyID, so it only matches stored values whose CompanyID is null or
        /// empty.
        /// </summary>
        public bool ContainsValue(string key, string value)
        {
            var tocompare = new SafeHarborGroupValues(key, value);
            return this.ContainsValue(tocompare);
        }

        public bool ContainsValue(string key, string value, string companyID)
        {
            var tocompare = new SafeHarborGroupValues(key, value, companyID);
            return this.ContainsValue(tocompare);
        }

        /// <summary>
        /// List.Contains uses the Equals override, so ValueType, Value and CompanyID are compared
        /// ignoring case. Throws if GroupValues was never assigned.
        /// </summary>
        public bool ContainsValue(SafeHarborGroupValues toCompare)
        {
            if (this.GroupValues.Contains(toCompare))
                return true;

            return false;
        }
        
        /// <summary>
        /// For groups that are not rate-of-pay, a new empty list is returned on each call, so items
        /// added to it are dropped; otherwise callers add to the stored list directly.
        /// </summary>
        public List<SafeHarborGroupPayCode> RateOfPayPaycodes
        {
            get
            {
                if (this.SafeHarbor != AcaSafeHarbor.Afford_RateOfPay)
                    return new List<SafeHarborGroupPayCode>();

                return _rateOfPayPaycodes;
            }
        }

        /// <summary>
        /// An employee is a member when every ValueType bucket of the group shares at least one
        /// equal value with employeeVals. Employee types the group lacks are ignored, and a group
        /// with no values accepts everyone. Example: group {Dept: A, B; Loc: X} with employee
        /// {Dept: A, Loc: Y} fails on Loc.
        /// </summary>
        public bool IsMemberOfGroup(List<SafeHarborGroupValues> employeeVals)
        {
            foreach (var valueGroup in SortedGroupValues)
            {
                var employeesCasted = employeeVals.Where((emp) => emp.ValueType == valueGroup.FirstOrDefault().ValueType).ToList();

                if (valueGroup.Intersect(employeesCasted).ToList().Count == 0)
                {
                    return false;
                }
            }
            return true;
        }
    }

    /// <summary>
    /// This class is a way of holding grouping values, along with a way to determine if they match with their key/value pairs.
    /// You can say, employeeType = Coverage - that tells you that the employeeType is equal to Coverage. It also has a hash.
    /// </summary>
    public class SafeHarborGroupValues
    {
        private string _value;
        public string ValueType { get; set; }
        public string Value
        {
            get { return _value; }
            set
            {
                // Null or empty becomes "None", so Value is never null and missing values equal
                // one another and a literal "None".
                _value = string.IsNullOrEmpty(value) ? "None" : value;
            }
        }
        public string CompanyID { get; set; }

        public SafeHarborGroupValues(string valueType, string value, string companyID)
        {
            this.CompanyID = companyID;
            this.ValueType = valueType;
            this.Value = value;
        }

        /// <summary>
        /// CompanyID stays null, so Equals then only matches values without a CompanyID.
        /// </summary>
        public SafeHarborGroupValues(string valueType, string value)
        {
            this.ValueType = valueType;
            this.Value = value;
        }

        public override bool Equals(object obj)
        {
            SafeHarborGroupValues o = obj as SafeHarborGroupValues;
            if (o == null)
                return false;
            // Concatenates ValueType, Value and CompanyID and compares ignoring case. A null or
            // empty CompanyID counts as absent, so a value with a CompanyID never equals one
            // without.
            string thisval = ValueType + Value + (string.IsNullOrEmpty(CompanyID) ? "" : CompanyID);
            string objval = o.ValueType + o.Value + (string.IsNullOrEmpty(o.CompanyID) ? "" : o.CompanyID);
            if (thisval.ToLower().Equals(objval.ToLower()))
                return true;
            return false;
        }

        public override int GetHashCode()
        {
            // Custom OOB hash. Should be modified to make sure it is optimized if new values are added here.
            // Don't include companyID because we need these to be caseInsens.
            int toReturn = 0;
            // ValueType must not be null here or ToLower throws; lowering keeps hashes equal for
            // values that Equals treats as equal.
            string toHash = this.ValueType.ToLower() + this.Value.ToLower();
            for (int i = 0; i < toHash.Length; i++)
            {
                // Position-weighted character sum kept within 0..32766 by the modulo. Example:
                // ValueType "a", Value "b": 97*1 + 98*2 = 293.
                toReturn += toHash[i] * (i + 1);
                toReturn = toReturn % 32767;
            }
            return toReturn;
        }

        /// <summary>
        /// Shows Value alone, or "Value : CompanyID" when a company is set.
        /// </summary>
        public override string ToString()
        {
            if (string.IsNullOrEmpty(CompanyID))
                return this.Value;
            return this.Value + " : " + CompanyID;
        }
    }

    /// <summary>
    /// This class is a way of holding grouping values, along with a way to determine if they match paycodes.
    /// </summary>
    public class SafeHarborGroupPayCode
    {
        public string Code { get; set; }
        public string CompanyID { get; set; }
        public string Description { get; set; }

        public SafeHarborGroupPayCode(string code, string companyID) : this(code)
        {
            this.CompanyID = companyID;
        }

        public SafeHarborGroupPayCode(string code)
        {
            this.Code = code;
        }

        /// <summary>
        /// Uses the same case-insensitive concatenation rule as SafeHarborGroupValues, so CompanyID
        /// must match too.
        /// </summary>
        public override bool Equals(object obj)
        {
            SafeHarborGroupPayCode o = obj as SafeHarborGroupPayCode;
            if (o == null)
                return false;
            string thisval = Code + (string.IsNullOrEmpty(CompanyID) ? "" : CompanyID);
            string objval = o.Code + (string.IsNullOrEmpty(o.CompanyID) ? "" : o.CompanyID);
            if (thisval.ToLower().Equals(objval.ToLower()))
                return true;
            return false;
        }

        public override int GetHashCode()
        {
            // Custom OOB hash. Should be modified to make sure it is optimized if new values are added here.
            int toReturn = 0;
            // Unlike SafeHarborGroupValues, this hash includes CompanyID. Example: Code "ab",
            // CompanyID "1": 97 + 196 + 49*3 = 440.
            string toHash = (Code + (string.IsNullOrEmpty(CompanyID) ? "" : CompanyID)).ToLower();
            for (int i = 0; i < toHash.Length; i++)
            {
                toReturn += toHash[i] * (i + 1);
                toReturn = toReturn % 32767;
            }
            return toReturn;
        }

        public override string ToString()
        {
            if (string.IsNullOrEmpty(CompanyID))
                return this.Code;
            return this.Code + " : " + CompanyID;
        }
    }
}

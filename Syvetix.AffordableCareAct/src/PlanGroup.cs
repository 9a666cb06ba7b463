/*
 * Holds a named plan group, the lists of option values it uses, an auto-offer flag and a mapped
 * employee-only code.
 */
using System.Collections.Generic;

namespace Syvetix.AffordableCareAct
{
    public class PlanGroup
    {
        /// <summary>
        /// Stays -1 unless the id constructor is used or the property is set. The option lists
        /// start empty rather than null.
        /// </summary>
        public int PlanGroupID { get; set; } = -1;
        public string Name { get; set; } = "New Plan Group";
        public List<string> WorkLocationCurrentOptions { get; set; } = new List<string>();
        public List<string> EmploymentClassCurrentOptions { get; set; } = new List<string>();
        public List<string> PositionCurrentOptions { get; set; } = new List<string>();
        public List<string> EmploymentTypeCurrentOptions { get; set; } = new List<string>();
        public bool autoOffer { get; set; }
        public string mappedEmpOnlyCode { get; set; }

        public PlanGroup()
        {

        }
        public PlanGroup(int id)
        {
            PlanGroupID = id;
        }
    }
}

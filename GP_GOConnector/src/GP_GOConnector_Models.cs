using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using Syvetix;
using Syvetix.GSUtils;
using IGOConnector;

namespace GP_GOConnector
{
    /// <summary>
    /// Represents the retirement contribution tiers of an employee.
    /// </summary>
    public class EmployeeRetirementTiers
    {
        /// <summary>
        /// A class containing the upper bounds, lower bounds, and amount of a particular tier.
        /// </summary>
        private class Tier
        {
            public decimal LowerBounds;
            public decimal UpperBounds;
            public decimal TierAmount;
            public Tier()
            {
                LowerBounds = 0;
                UpperBounds = 0;
                TierAmount = 0;
            }
            public Tier(decimal lowerBounds, decimal upperBounds, decimal tierAmount)
            {
                LowerBounds = lowerBounds;
                UpperBounds = upperBounds;
                TierAmount = tierAmount;
            }

        }
        /// <summary>
        /// the id of the employee
        /// </summary>
        public string EmployeeID { get; set; }
        /// <summary>
        /// the code for the HRCode or PRCode
        /// </summary>
        public string HRPRCode { get; set; }
        /// <summary>
        /// true if the code is an HRCode, false if it's a PRCode
        /// </summary>
        public bool HasHR { get; set; }
        /// <summary>
        /// Flat Dollar or Annual Percent
        /// </summary>
        public string TierType { get; set; }

        private decimal defaultContributionAmount = .1M;

        private Tier[] tiers;
        private int numberOfTiersAdded;

        public EmployeeRetirementTiers() 
        {
            EmployeeID = "";
            HRPRCode = "";
            tiers = new Tier[5];
            tiers[0] = new Tier();
            tiers[1] = new Tier();
            tiers[2] = new Tier();
            tiers[3] = new Tier();
            tiers[4] = new Tier();
            numberOfTiersAdded = 0;
        }

        public EmployeeRetirementTiers(string employeeid, string code, bool hasHR, string tierType) 
        {
            EmployeeID = employeeid;
            HRPRCode = code;
            HasHR = hasHR;
            TierType = tierType;

            tiers = new Tier[5];
            tiers[0] = new Tier();
            tiers[1] = new Tier();
            tiers[2] = new Tier();
            tiers[3] = new Tier();
            tiers[4] = new Tier();
            numberOfTiersAdded = 0;
        }

        public void AddTier(GSSqlDataReader dr) 
        {
            if (numberOfTiersAdded < 5) 
            {
                if(numberOfTiersAdded == 0)
                {
                    defaultContributionAmount = dr.GetDecimal("DefaultContributionAmount");
                }
                Tier temp = new Tier(dr.GetDecimal("LowerBounds"), dr.GetDecimal("UpperBounds"), 
                    dr.GetDecimal("ContributionAmount"));
                tiers[numberOfTiersAdded] = temp;
                numberOfTiersAdded++;
            }
        }



        public void InsertTiersIntoGP(SqlConnection con) 
        {
            try 
            {
                if (numberOfTiersAdded == 1)
                {
                    if (tiers[0].UpperBounds == 0)
                    {
                        //Relinquish all 5 questions nothing else has to accompany this.
                        return;
                    }
                }

                //WEBTeams takes format in that the last tier must contain a 0,0 for upper and lower making it 
                //the default, this needs to be set in GP with the default amount being applied.
                if(defaultContributionAmount > 0)
                {
                    tiers[numberOfTiersAdded - 1].TierAmount = defaultContributionAmount;
                }

                using (SqlCommand comm = new SqlCommand("GO_UpdateGPEmployeeRetirementTierInfo", con))
                {
                    comm.CommandType = System.Data.CommandType.StoredProcedure;                    
                    comm.Parameters.AddWithValue("@EmployeeID", EmployeeID);
                    comm.Parameters.AddWithValue("@hrPrCode", HRPRCode);
                    comm.Parameters.AddWithValue("@hasHr", HasHR ? 1 : 0);   
                    comm.Parameters.AddWithValue("@tierType", TierType);
                    comm.Parameters.AddWithValue("@tier1Amount", tiers[0].TierAmount);
                    comm.Parameters.AddWithValue("@tier2Amount", tiers[1].TierAmount);
                    comm.Parameters.AddWithValue("@tier3Amount", tiers[2].TierAmount);
                    comm.Parameters.AddWithValue("@tier4Amount", tiers[3].TierAmount);
                    comm.Parameters.AddWithValue("@tier5Amount", tiers[4].TierAmount);
                    comm.Parameters.AddWithValue("@tier1Max", tiers[0].UpperBounds);
                    comm.Parameters.AddWithValue("@tier2Max", tiers[1].UpperBounds);
                    comm.Parameters.AddWithValue("@tier3Max", tiers[2].UpperBounds);
                    comm.Parameters.AddWithValue("@tier4Max", tiers[3].UpperBounds);
                    comm.Parameters.AddWithValue("@tier5Max", tiers[4].UpperBounds);

                    comm.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Errors savings tiered elections. Throwing.", ex);
                throw;
            }
        }
    }

    public struct LocationsToFilter
    {
        public int Index { get; set; }
        public string Location { get; set; }
    }
}

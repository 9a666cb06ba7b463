/*
 * Dictionary key for nonprofit adjustments, grouping an employee's data by check-date month. Value
 * equality on both fields lets separate instances find the same entry.
 */
namespace Syvetix
{
    internal class NonProfitAdjustmentKey
    {
        #region Properties

        private string _employeeID;
        public string EmployeeID
        {
            get { return _employeeID; }
        }

        private int _checkDateMonth;
        public int CheckDateMonth
        {
            get { return _checkDateMonth; }
        }

        #endregion

        #region Constructors

        public NonProfitAdjustmentKey(string employeeID, int checkDateMonth)
        {
            _employeeID = employeeID;
            _checkDateMonth = checkDateMonth;
        }

        #endregion

        #region Public Methods
        
        /// <summary>
        /// The hash is the sum of the two parts' hashes, so equal keys always hash alike.
        /// EmployeeID must not be null, or this call throws.
        /// </summary>
        public override int GetHashCode()
        {
            return this.EmployeeID.GetHashCode() + this.CheckDateMonth.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // Objects of any other type never compare equal.
            if (obj is NonProfitAdjustmentKey)
            {
                NonProfitAdjustmentKey objAsNonProfitAdjustmentKey = (NonProfitAdjustmentKey)obj;
                return objAsNonProfitAdjustmentKey.EmployeeID == this.EmployeeID && 
                    objAsNonProfitAdjustmentKey.CheckDateMonth == this.CheckDateMonth;
            }
            else
            {
                return false;
            }
        }

        #endregion

    }
}

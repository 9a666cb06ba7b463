/*
 * Represents one company in the client's payroll system and is passed to the data source calls as
 * the key for a sync. Its ID string alone decides equality, hash code, sort order and, by default,
 * the database name. The name, phone number, EIN, three untyped extra slots and the year-end form
 * options are carried along as plain data.
 */
using System;
using System.Data.SqlClient;

namespace IGOConnector
{
    [Serializable()]
    public class TheirCompany : IComparable<TheirCompany>
    {
        string theirCompanyID;
        public string TheirCompanyName;
        public string TheirMainPhoneNumber;
        public object AdditionalInformation1;
        public object AdditionalInformation2;
        public object AdditionalInformation3;
        public YEFFormsSyncingOption YEFFormsSyncingOption;
        public string TheirCompanyEIN { get; set; }
        public virtual string TheirCompanyID
        {
            get { return theirCompanyID; }
            set { theirCompanyID = value; }
        }

        public TheirCompany(string theirCompanyID, string theirCompanyName, string theirMainPhoneNumber)
        {
            this.TheirCompanyID = theirCompanyID;
            this.TheirCompanyName = theirCompanyName;
            this.TheirMainPhoneNumber = theirMainPhoneNumber;
            // The three-argument form stores an empty EIN rather than null.
            this.TheirCompanyEIN = "";
        }

        public TheirCompany(string theirCompanyID, string theirCompanyName, string theirMainPhoneNumber, string theirCompanyEIN)
        {
            this.TheirCompanyID = theirCompanyID;
            this.TheirCompanyName = theirCompanyName;
            this.TheirMainPhoneNumber = theirMainPhoneNumber;
            this.TheirCompanyEIN = theirCompanyEIN;
        }

        /// <summary>
        /// Returns the ID unchanged unless a subclass overrides it, so by default the company ID is
        /// also its database name.
        /// </summary>
        public virtual string GetDatabaseName()
        {
            return this.TheirCompanyID;
        }

        public override string ToString()
        {
            // A company named Main with ID 12 prints as Main (12).
            return string.Format("{0} ({1})", this.TheirCompanyName, this.TheirCompanyID);
        }

        public override int GetHashCode()
        {
            // A null ID hashes to 0 instead of throwing, but Equals and CompareTo still call
            // methods on the ID, so they need it non-null.
            if (theirCompanyID == null)
            {
                return 0;
            }
            else
            {
                return this.TheirCompanyID.GetHashCode();
            }
        }

        #region IComparable<TheirCompany> Members

        public int CompareTo(TheirCompany other)
        {
            return this.TheirCompanyID.CompareTo(other.TheirCompanyID);
        }

        public override bool Equals(object obj)
        {
            return obj is TheirCompany && this.TheirCompanyID.Equals(((TheirCompany)obj).TheirCompanyID);
        }
        #endregion
    }
}

using IGOConnector;
using System;

namespace XLS_GOConnector
{
    [Serializable]
    public class GenericTheirCompany : TheirCompany, IComparable<GenericTheirCompany>
    {
        public string companyFileDirectory;
        private string theirCompanyID;

        public GenericTheirCompany(IGOConnector.TheirCompany comp)
            : base(comp.TheirCompanyID, comp.TheirCompanyName, comp.TheirMainPhoneNumber)
        {
        }

        public GenericTheirCompany(string fileDirectory, string companyId, string theirCompanyName, string theirMainPhoneNumber)
            : base(companyId, theirCompanyName, theirMainPhoneNumber)
        {
            companyFileDirectory = fileDirectory;
            theirCompanyID = companyId;
            TheirCompanyEIN = string.Empty;
        }

        public override string TheirCompanyID
        {
            get
            {
                return theirCompanyID;
            }

            set
            {
                theirCompanyID = value;
            }
        }

        public GenericTheirCompany(string fileDirectory, string companyId, string theirCompanyName, string theirMainPhoneNumber, string theirEIN)
                : base(companyId, theirCompanyName, theirMainPhoneNumber)
        {
            TheirCompanyEIN = theirEIN;
            companyFileDirectory = fileDirectory;
            theirCompanyID = companyId;
        }

        public override string ToString()
        {
            return string.Format("{0} ({1})", TheirCompanyName, TheirCompanyEIN);
        }

        public override int GetHashCode()
        {
            return TheirCompanyID.GetHashCode();
        }

        public int CompareTo(GenericTheirCompany other)
        {
            return TheirCompanyID.CompareTo(other.TheirCompanyID);
        }

        public override bool Equals(object obj)
        {
            if (obj is GenericTheirCompany)
            {
                return this.TheirCompanyID.Equals(((GenericTheirCompany)obj).TheirCompanyID) &&
                       this.TheirCompanyEIN.Equals(((GenericTheirCompany)obj).TheirCompanyEIN);
            }

            return false;
        }

    }
}

/*
 * Address details of a GP location (SY00600 columns, read from the same row as LOCATNID), used to
 * prefill an inner company's contact fields.
 */
using Syvetix;

namespace GP_GOConnector
{
    public class LocationInformation
    {
        public LocationInformation(string code, GSSqlDataReader dr)
        {
            this.Code = code;
            Address = dr.GetString("ADDRESS1").Trim();
            City = dr.GetString("CITY").Trim();
            State = dr.GetString("STATE").Trim();
            Zip = dr.GetString("ZIPCODE").Trim();
            Phone = dr.GetString("PHONE1").Trim();
        }

        public string Code { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public string Phone { get; set; }
    }
}

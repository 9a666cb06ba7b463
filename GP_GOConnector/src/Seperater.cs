/*
 * Holds one grouping value (division, department, location or class) as a code and description,
 * read either from a reader row whose column names depend on the type or from given strings.
 */
namespace GP_GOConnector
{
    public class Seperater
    {
        public Seperater(string type, Syvetix.GSSqlDataReader dr)
        {
            this.SeperatorType = type;
            // Matching is case-sensitive, and an unrecognised type leaves Code, Description and
            // LocationInfo null.
            switch (type)
            {
                case "Division":
                    this.Code = dr.GetString("DIVISIONCODE_I");
                    this.Description = dr.GetString("DIVISION_I");
                    LocationInfo = null;
                    break;
                case "Department":
                    this.Code = dr.GetString("DEPRTMNT");
                    this.Description = dr.GetString("DSCRIPTN");
                    LocationInfo = null;
                    break;
                case "Location":
                    this.Code = dr.GetString("LOCATNID");
                    this.Description = dr.GetString("LOCATNNM");
                    // Only location rows get LocationInformation, built from the same reader row
                    // and keyed by the location code.
                    LocationInfo = new LocationInformation(this.Code, dr);
                    break;
                case "Class":
                    this.Code = dr.GetString("EMPLCLAS");
                    this.Description = dr.GetString("DSCRIPTN");
                    LocationInfo = null;
                    break;
            }
        }

        /// <summary>
        /// LocationInfo is never set here, so it stays null whatever the type.
        /// </summary>
        public Seperater(string type, string code, string description)
        {
            this.SeperatorType = type;
            this.Code = code;
            this.Description = description;
        }

        public LocationInformation LocationInfo { get; set; }

        public override string ToString()
        {
            // For example, description "Sales" and code "S01" give "Sales (S01)".
            return $"{this.Description} ({this.Code})";
        }

        public string SeperatorType { get; set; }

        public string Code { get; set; }

        public string Description { get; set; }
    }
}

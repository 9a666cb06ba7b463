/*
 * Holds one company database entry for the combo box; ToString gives the text shown, as
 * Name(Database).
 */
namespace GP_GOConnector
{
    public class GP_BS_CompanyInfo
    {
        public string Database;
        public short CompanyID;
        public string Name;
        public string Phone;
        public string Email;

        public override string ToString()
        {
            return string.Format("{0}({1})", Name, Database);
        }

    }
}

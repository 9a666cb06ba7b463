/*
 * Four per-company switches for year-end forms, held in the YEFFormsSyncingOption field of
 * TheirCompany: whether to replace W-2s, the two 1095-C upload sources, and whether to replace
 * 1095-Cs.
 */
using System;

namespace IGOConnector
{
    [Serializable()]
    public class YEFFormsSyncingOption
    {
        public bool ReplaceW2 { get; set; }
        public bool C1095UploadFromDPI { get; set; }
        public bool C1095UploadFromGP { get; set; }
        public bool Replace1095C { get; set; }

        public YEFFormsSyncingOption(bool ReplaceW2, bool C1095UploadFromDPI, bool C1095UploadFromGP, bool Replace1095C)
        {
            // The parameters share the property names, so this. is needed to assign the properties
            // rather than the parameters.
            this.ReplaceW2 = ReplaceW2;
            this.C1095UploadFromDPI = C1095UploadFromDPI;
            this.C1095UploadFromGP = C1095UploadFromGP;
            this.Replace1095C = Replace1095C;
        }
    }

}

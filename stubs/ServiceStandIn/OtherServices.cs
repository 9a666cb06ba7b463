// Stand-in for the outside ZalsaNex and sign-on services (not part of the product): the four ZalsaNex
// operations the program calls and the sign-on service's GetAllContacts, on the stand-in's data folder.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using QuaraNo.GSSSOSecureService;
using QuaraNo.ZalsaNex;

namespace ServiceStandIn
{
    public class ZalsaNexService
    {
        readonly DataFolder data;
        public readonly Dictionary<string, int> Tokens = new Dictionary<string, int>();

        public ZalsaNexService(DataFolder data)
        {
            this.data = data;
        }

        /// <summary>A bearer token for the GS API, good for that parent company only.</summary>
        public GSAPIParentCompanyAuth GetGSAPIAuthSession(string webKey, int parentComp)
        {
            if (parentComp <= 0)
                throw new ArgumentException("No parent company " + parentComp);
            string token = Guid.NewGuid().ToString("N");
            lock (Tokens)
                Tokens[token] = parentComp;
            data.Record("GSAPISession", parentComp);
            return new GSAPIParentCompanyAuth { Access_Token = token };
        }

        public AtlasFormBoxRow[] GetAtlasFormBoxes(string webkey)
        {
            return data.Table("atlas-boxes.tsv").Select(b => new AtlasFormBoxRow { Year = int.Parse(b["Year"]), DataType = b["DataType"], Summable = b["Summable"] == "1", TFCBoxCode = b["TFCBoxCode"], Type = b["Type"] }).ToArray();
        }

        public void LogCustomizationUsage(string webKey, int ap, int parentCompID, string theirID, Guid buildGuid, Guid appInstanceGuid, string custID, int custRunOrder, bool custWasExecuted)
        {
            data.Append("Time\tAccountingPackage\tParentCompanyID\tTheirID\tBuild\tAppInstance\tCustomization\tRunOrder\tExecuted", DataFolder.Line(DateTime.Now.ToString("s"), ap, parentCompID, theirID, buildGuid, appInstanceGuid, custID, custRunOrder, custWasExecuted), "customization-usage.tsv");
        }

        /// <summary>The merge DLL kept in binarystream/ when its version is newer than the caller's, else nothing.</summary>
        public GetBinaryStreamMergeFileIfNeededResponse GetBinaryStreamMergeFileIfNeeded(GetBinaryStreamMergeFileIfNeededRequest request)
        {
            string file = data.PathOf("binarystream", "cBinaryStreamMerge.dll");
            var reply = new GetBinaryStreamMergeFileIfNeededResponse { GetBinaryStreamMergeFileIfNeededResult = new byte[0] };
            if (File.Exists(file))
            {
                FileVersionInfo v = FileVersionInfo.GetVersionInfo(file);
                if (v.FileMajorPart > request.major || (v.FileMajorPart == request.major && v.FileMinorPart > request.minor))
                    reply.GetBinaryStreamMergeFileIfNeededResult = File.ReadAllBytes(file);
            }
            return reply;
        }
    }

    public class SignOnService
    {
        readonly DataFolder data;

        public SignOnService(DataFolder data)
        {
            this.data = data;
        }

        public WSSSOContact[] GetAllContacts(string webKey, int parentCompanyID, bool includeResellers, bool includeDeleted)
        {
            return data.Table("contacts.tsv").Select(c => new WSSSOContact
            {
                ContactID = int.Parse(c["ContactID"]), Name = c["Name"], Email = c["Email"], Title = c["Title"], Phone = c["Phone"],
                IsDeleted = c["IsDeleted"] == "1", IsDealer = c["IsDealer"] == "1", CompanyID = int.Parse(c["CompanyID"])
            }).Where(c => c.CompanyID == parentCompanyID && (includeResellers || !c.IsDealer) && (includeDeleted || !c.IsDeleted)).ToArray();
        }
    }
}

/*
 * Serializable work item for one segment of a bulk upload. It names the connection text, segment
 * number, table mapping, sync ID and whether the segment has been sent, plus an optional query and
 * company ID.
 */
using QuaraNo.GOSyncWebSecureService;
using System;
using System.Data.SqlClient;

namespace IGOConnector
{
    [Serializable()]
    public class BulkToSyncObject
    {
        public string Connection { get; set; }
        public int Segment { get; set; }
        public SyncObject SyncObj { get; set; }
        public int SyncID { get; set; }
        public int ParentCompanyID { get; set; }
        public bool Transmitted { get; set; }
        public string Query { get; set; }
        public string CompanyID { get; set; }
        /// <summary>
        /// No constructor sets FileLocation, SyncSecretKey or ParentCompanyID, so they keep their
        /// defaults until assigned through the setters.
        /// </summary>
        public string FileLocation { get; set; }
        public Guid SyncSecretKey { get; set; }

        public BulkToSyncObject()
        {
            //serialization
        }

        public BulkToSyncObject(string connection, int segment, SyncObject so, int syncid, bool transmitted)
        {
            this.Connection = connection;
            this.Segment = segment;
            this.SyncObj = so;
            this.SyncID = syncid;
            this.Transmitted = transmitted;
            // Query is set to null explicitly and CompanyID is left null; the seven-argument
            // constructor sets both.
            this.Query = null;
        }

        public BulkToSyncObject(string connection, int segment, SyncObject so, int syncid, bool transmitted, string query, string companyID)
        {
            this.Connection = connection;
            this.Segment = segment;
            this.SyncObj = so;
            this.SyncID = syncid;
            this.Transmitted = transmitted;
            this.Query = query;
            this.CompanyID = companyID;
        }
    }
}

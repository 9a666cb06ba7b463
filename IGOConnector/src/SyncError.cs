/*
 * Records one sync problem by table, column and employee with a message, and prints them on a
 * single pipe-separated line.
 */
using System;

namespace IGOConnector
{
    [Serializable()]
    public class SyncError
    {
        public SyncError()
        {

        }

        public string TableName { get; set; }
        public string ColumnName { get; set; }
        public string Message { get; set; }
        public string EmployeeID { get; set; }


        public override string ToString()
        {
            // The order is table, employee, column, message, not the declaration order; null parts
            // print as empty text.
            return this.TableName + " | " + this.EmployeeID + " | " + this.ColumnName + " | " + this.Message;
        }
    }
}

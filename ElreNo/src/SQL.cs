using System;

namespace ElreNo
{
    /// <summary>
    /// Object to represent the errors associated with an SQL procedure.
    /// </summary>
    public class SqlProcedureError
    {
        /// <summary>
        /// The error number returned from the SQL database.
        /// </summary>
        public int ErrorNumber { get; set; }

        /// <summary>
        /// The severity of the error returned.
        /// </summary>
        public int ErrorSeverity { get; set; }

        /// <summary>
        /// The state the SQL database was in when the error happened.
        /// </summary>
        public int ErrorState { get; set; }

        /// <summary>
        /// The procedure in which the exception happened.
        /// </summary>
        public string ProcedureName { get; set; }

        /// <summary>
        /// The line in which the error in the procedure happened.
        /// </summary>
        public int ErrorLine { get; set; }

        /// <summary>
        /// The error message returned.
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Something that is more user friendly than the "ErrorMessage".
        /// </summary>
        public string FriendlyMessage { get; set; }
    }

    /// <summary>
    /// Special case of the SQL error class (inherits it), but in this case we take into consideration the batch and timesheet
    /// IDs.  These are used for identifying what was being run at the time the SQL error occurred.
    /// </summary>
    public class TimesheetSqlError : SqlProcedureError
    {
        /// <summary>
        /// The timesheet ID of the object being affected at the time of the SQL error.
        /// </summary>
        public int TimesheetID { get; set; }

        /// <summary>
        /// The batch ID of the object being affected at the time of the SQL error.
        /// </summary>
        public int BatchID { get; set; }
    }
}

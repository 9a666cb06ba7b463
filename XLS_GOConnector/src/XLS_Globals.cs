/*
 * Defines an error type that adds a text ErrorType to the inherited SyncError, an enum of
 * error-link positions, and a settings holder bundling sync identifiers, a file location, a key
 * and a progress bar.
 */
using System;
using System.Windows.Forms;
using IGOConnector;
using ElreNo;



namespace XLS_GOConnector
{
    [Serializable]
    public class XLSError : SyncError
    {
        public XLSError()
        {

        }

        public String ErrorType { get; set; }
    }

    /// <summary>
    /// Position of each error link in the complex sync control's link labels.
    /// </summary>
    public enum errorLinkLabelType
    {
        /// <summary>
        /// Values are implicitly 0 and 1, so reordering these members changes which link each one
        /// refers to.
        /// </summary>
        potential,
        validation
    }

    public class XLSThreadState
    {
        public String TableName { get; set; }
        public int Section { get; set; }
        public String FileLocation { get; set; }
        public int SyncID { get; set; }
        public int ParentCompanyID { get; set; }
        /// <summary>
        /// A WinForms control, so it must be updated on the thread that created it.
        /// </summary>
        public ProgressBar ProgressBar { get; set; }

        public String TheirCompanyID { get; set; }

        public Guid SyncSecretKey { get; set; }
    }

}

/*
 * Declares the serializable separator options with explicit integer values, so each member's
 * number stays fixed even if members are reordered.
 */
namespace GP_GOConnector {
    using System;
    using System.Windows.Forms;
    using IGOConnector;

    /// <summary>
    /// The different types of multiple company seperator options
    /// </summary>
    [Serializable]
    public enum MultiCompanySeperatorOption
    {
        /// <summary>
        /// Zero is the enum default, so an unset option reads as None.
        /// </summary>
        None = 0,

        Department = 1,
        
        Location = 2,

        Class = 3,

        Division = 4
    }
}

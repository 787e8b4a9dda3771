namespace Drarovio.ScanApp.Viewer
{
    /// <summary>
    /// License levels
    /// </summary>
    public enum ELicenseLevel
    {
        /// <summary>
        /// No license
        /// </summary>
        NONE	    = -1,
        /// <summary>
        /// Unknown
        /// </summary>
        Unknown     = 0,
        /// <summary>
        /// A demonstration license
        /// </summary>
        Demo        = 1,
        /// <summary>
        /// A standard license
        /// </summary>
        Standard    = 2,
        /// <summary>
        /// A desktop license
        /// </summary>
        Desktop     = 4,
        /// <summary>
        /// A workgroup license
        /// </summary>
        Workgroup   = 8,
        /// <summary>
        /// A production license
        /// </summary>
        Production  = 16,
        /// <summary>
        /// An import license
        /// </summary>
        Import      = 32,
    }
}

namespace SelviZa.TruViewPublish {
    using System.Reflection;

    /// <summary>
    /// Z is the default at 0. The numbers are fixed, so add new axes with new values and never
    /// reorder the existing ones.
    /// </summary>
    [Obfuscation(Exclude=true, ApplyToMembers=true)]
    public enum UpAxis {

        /// <summary>
        /// This changes the UpAxis to Z-axis
        /// </summary>
        ZAxis=0,

        /// <summary>
        /// This changes the UpAxis to Y-axis
        /// </summary>
        YAxis=1,
        
        /// <summary>
        /// This changes the UpAxis to X-axis
        /// </summary>
        XAxis=2,
    }
}

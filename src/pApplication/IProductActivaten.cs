namespace melveLia.pApplication
{
    /// <summary>
    /// Tryout has the implicit value 0, so default(LicenseKind) and unset fields report Tryout.
    /// </summary>
    public enum LicenseKind
    {
        Tryout,
        Labs,
        Full
    }
    

    public interface IProductActivaten 
    {
        /// <summary>
        /// Reports the license state.
        /// </summary>
        LicenseKind LicensedAs { get;  }

        /// <summary>
        /// Tries to add a new serial. The operation may lead to a warning dialog,
        /// if the serial does not pass a first rudimentary checkm, otherwise the
        /// operation may also lead to an error dialog, if the serial is NOT accepted.
        /// Use LicensedAs to check for a result.
        /// </summary>
        bool AddSerial(string serialText);
    }
}

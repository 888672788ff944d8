/*
 * Names scanner kinds, each stored in one byte with a fixed numeric value.
 */
namespace Custom.ObdaRix {
    #region Public classes
    /// <summary>
    /// Casting a byte other than 4, 6 or 80 still succeeds and gives an unnamed value.
    /// </summary>
    public enum ScannerType : byte
    {
       A4 = 4,
       A6 = 6,
       MM80 = 80,
    }
    #endregion
}

namespace Jego3DbConvert
{
    /// <summary>
    /// From is the source side of a conversion, To the target side.
    /// </summary>
    enum WorkSides
    {
        From,
        To,
    }
}

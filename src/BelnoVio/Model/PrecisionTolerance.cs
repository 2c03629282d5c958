namespace BelnoVio.Model
{
    /// <summary>
    /// A tolerance chosen by the precision of the nominal; it holds only the tolerances.
    /// </summary>
    public class PrecisionTolerance : Tolerance
    {
    }
}

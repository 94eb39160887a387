namespace IxneDor
{
    /// <summary>
    /// Base class of the tablet interfaces.
    /// </summary>
    public class Cintiq
    {
    }
}

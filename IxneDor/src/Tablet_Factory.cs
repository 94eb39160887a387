/*
 * Declares a class with no state; its only member is an empty constructor.
 */
namespace IxneDor
{
    public class Tablet_Factory
    {
        /// <summary>
        /// Creating an instance sets nothing and opens no tablet connection.
        /// </summary>
        public Tablet_Factory() { }
    }
}

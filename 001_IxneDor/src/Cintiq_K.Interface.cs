namespace IxneDor
{
    public partial class Cintiq_K
    {
        unsafe void InterfaceThread()
        {
        }

        public unsafe void SendNewDisplayCoords(ScreenFactorClass newSFC)
        {
        }
    }
}

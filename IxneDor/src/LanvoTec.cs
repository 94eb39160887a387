namespace LanvoTec
{
    /// <summary>
    /// The values that describe an express key, a touch pad and the pen's rotation, as the tablet
    /// reports them.
    /// </summary>
    public static class ExpressKeyVals
    {
        // The side is the first index of ExpressKeySettings.TabletEKs.
        public enum WhichSide { Left = 0, Right = 1 }

        // The keys of one side: nine on the largest model.
        public enum ExpressKeys { Key1, Key2, Key3, Key4, Key5, Key6, Key7, Key8, Key9 }

        public enum EKButtonState { Released, Pressed }

        // Where a finger is on a touch pad.
        public enum ExpressPad { Top, Upper, Lower, Bottom }

        public enum RotationDirection { Clockwise, CounterClockwise }

        // Index of a key into ExpressKeySettings.TabletEKs, Key1 giving 0.
        public static int ButtonValue(ExpressKeys whichKey)
        {
            return (int)whichKey;
        }
    }

    /// <summary>
    /// The pen that came into proximity. PenID is its tool ID as six hex digits, such as "100802".
    /// </summary>
    public class PenInfoClass
    {
        public string PenID;
    }
}

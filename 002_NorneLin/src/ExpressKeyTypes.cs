namespace NorneLin
{
    // An action that an express key can be given.
    public class ExpressKeyAction
    {
    }

    public class TouchPadRingAction
    {
    }

    public class ExpressKeyButtonID
    {
    }
}

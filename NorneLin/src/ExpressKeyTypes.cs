namespace NorneLin
{
    // An action that an express key can be given.
    public class ExpressKeyAction
    {
        public ExpressKeySettings.ExpressKeyActionType ActionType;

        public ExpressKeyAction(ExpressKeySettings.ExpressKeyActionType actionType)
        {
            ActionType = actionType;
        }
    }

    public class TouchPadRingAction
    {
    }

    public class ExpressKeyButtonID
    {
    }
}

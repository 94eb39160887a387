namespace NorneLin.IPC
{
    // Which way a NamedPipeMessage goes.
    public enum Direction { In, Out }
}

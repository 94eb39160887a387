/*
 * A pipe message carries a direction, a Type and an untyped payload. The interface creates an
 * in/out named pipe server that allows up to eight instances and declares a read event.
 */
using System;
using System.IO.Pipes;

namespace NorneLin.IPC
{
    public class NamedPipeMessage
    {
        public Direction dirMessage;
        public Type msgType;
        public object Data;

        public NamedPipeMessage()
        {
        }
        
    }


    class NamedPipeInterface 
    {

        public delegate void NamedPipeReadEventHandler(object sender, NamedPipeMessage msg);

        NamedPipeServerStream pipeServer =
            new NamedPipeServerStream("SYDANIACommPipe", PipeDirection.InOut, 8);
                

        public event NamedPipeReadEventHandler NamedPipeOnRead;
        
    }
     
}

/*
 * Holds a raw unmanaged handle given at construction and closes it with the Win32 CloseHandle call
 * when Dispose() is called; this class declares no finalizer.
 */
using System;
using System.Runtime.InteropServices;

namespace IxneDor
{
    public class TouchInterface_Class : IDisposable
    {
        private unsafe void* RendalinTouchHandle;
        public unsafe TouchInterface_Class(void* inTouchHandle)
        {
            RendalinTouchHandle = inTouchHandle;
        }
        [DllImport("kernel32.dll")]
        private static extern unsafe int CloseHandle(void* handle);
        private unsafe void CloseTouchHandle()
        {
            CloseHandle(RendalinTouchHandle);
        }
        /// <summary>
        /// Only the disposing path closes the handle; a call with false does nothing here.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                CloseTouchHandle();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}

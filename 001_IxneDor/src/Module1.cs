using System.Runtime.InteropServices;

namespace IxneDor
{
    /// <summary>
    /// The kernel32 calls that the tablet interface makes.
    /// </summary>
    public static class Module1
    {
        [DllImport("kernel32.dll")]
        public static extern unsafe int CloseHandle(void* handle);
    }
}

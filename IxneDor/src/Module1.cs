using System.Runtime.InteropServices;

namespace IxneDor
{
    /// <summary>
    /// The kernel32 calls that the tablet interface makes, and CreateFile for its callers to open
    /// the tablet with.
    /// </summary>
    public static class Module1
    {
        public const uint GENERIC_READ = 0x80000000;
        public const uint GENERIC_WRITE = 0x40000000;
        /// <summary>
        /// Opening fails when the path does not exist rather than creating it.
        /// </summary>
        public const uint OPEN_EXISTING = 3;

        /// <summary>
        /// Binds to CreateFileA, taking the path as ANSI. Failure returns INVALID_HANDLE_VALUE,
        /// which is -1 as a pointer, never null.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern unsafe void* CreateFile(string lpFileName, uint dwDesiredAccess, uint dwShareMode, void* lpSecurityAttributes, uint dwCreationDisposition, uint dwFlagsAndAttributes, void* hTemplateFile);

        [DllImport("kernel32.dll")]
        public static extern unsafe bool ReadFile(void* hFile, byte* lpBuffer, uint nNumberOfBytesToRead, uint* lpNumberOfBytesRead, void* lpOverlapped);

        [DllImport("kernel32.dll")]
        public static extern unsafe bool WriteFile(void* hFile, byte* lpBuffer, uint nNumberOfBytesToWrite, uint* lpNumberOfBytesWritten, void* lpOverlapped);

        [DllImport("kernel32.dll")]
        public static extern unsafe int CloseHandle(void* handle);
    }
}

/* Stand-in for kernel32.dll, which is Windows' own: just the functions that IxneDor calls, over
   this machine's file descriptors, a handle being a descriptor. IxneDor.dll.config maps
   kernel32.dll to it under Mono; on Windows the real kernel32 serves. The tablet itself is stood
   in by whatever the handle opens, such as a file of input reports read in order. */
#include <fcntl.h>
#include <stdint.h>
#include <sys/stat.h>
#include <unistd.h>

#define GENERIC_READ 0x80000000u
#define GENERIC_WRITE 0x40000000u

/* Opens an existing path (OPEN_EXISTING, the only disposition a caller uses); a failure gives
   -1, which is INVALID_HANDLE_VALUE. */
void *CreateFile(const char *name, uint32_t access, uint32_t share, void *security,
                 uint32_t disposition, uint32_t flags, void *template_file)
{
    int mode = !(access & GENERIC_WRITE) ? O_RDONLY : (access & GENERIC_READ) ? O_RDWR : O_WRONLY;
    return (void *)(intptr_t)open(name, mode);
}

int ReadFile(void *handle, void *buffer, uint32_t count, uint32_t *done, void *overlapped)
{
    ssize_t n = read((int)(intptr_t)handle, buffer, count);
    *done = n > 0 ? (uint32_t)n : 0;
    return n >= 0;
}

/* A regular file takes what is written at its end, leaving the place that ReadFile reads from
   where it was: reads and writes on one descriptor would otherwise share it. */
int WriteFile(void *handle, const void *buffer, uint32_t count, uint32_t *done, void *overlapped)
{
    int fd = (int)(intptr_t)handle;
    struct stat st;
    ssize_t n = fstat(fd, &st) == 0 && S_ISREG(st.st_mode) ? pwrite(fd, buffer, count, st.st_size)
                                                           : write(fd, buffer, count);
    *done = n > 0 ? (uint32_t)n : 0;
    return n >= 0;
}

/* A null handle, which an unconnected Cintiq_K holds, is refused as kernel32 refuses it; it is
   not taken for descriptor 0. */
int CloseHandle(void *handle)
{
    return handle != NULL && close((int)(intptr_t)handle) == 0;
}

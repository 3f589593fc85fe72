/*
 * Wraps a named Windows shared-memory section backed by the paging file. The constructor creates
 * the section with the given size. OpenView then opens it by name and maps all of it for read and
 * write, returning the view's address. CloseViews, which Dispose also runs, unmaps the view and
 * closes the mapping handle.
 */
using System;
using System.Runtime.InteropServices;

public sealed class SharedMemoryFile : IDisposable
{
    private string name;
    private IntPtr mappingHandle;
    private IntPtr viewHandle;
    private static readonly IntPtr InvalidHandleValue = new IntPtr (-1);
    
    public SharedMemoryFile (string name, uint length)
    {
        // An INVALID_HANDLE_VALUE file handle makes Windows back the section with the paging file.
        // The size goes only in the low 32 bits, so length is bounded by the uint range.
        mappingHandle = CreateFileMapping (InvalidHandleValue, 0, SharedMemoryFile.FileProtection.ReadWrite, 0U, length, name);
        this.name = name;
    }
    
    public IntPtr GetViewHandle ()
    {
        return viewHandle;
    }
    
    public IntPtr OpenView ()
    {
        mappingHandle = OpenFileMapping (SharedMemoryFile.FileRights.ReadWrite, false, name);
        if (mappingHandle == IntPtr.Zero)
        {
            // The error code is meaningful because these imports declare SetLastError.
            throw new Exception ("Could not open file mapping object. Error Code: " + Marshal.GetLastWin32Error ());
        }
        // A byte count of zero maps from offset zero to the end of the section.
        viewHandle = MapViewOfFile (mappingHandle, SharedMemoryFile.FileRights.ReadWrite, 0U, 0U, 0U);
        if (viewHandle == IntPtr.Zero)
        {
            throw new Exception ("Could not map view of file. Error Code: " + Marshal.GetLastWin32Error ());
        }
        return viewHandle;
    }
    
    public void CloseViews ()
    {
        if (viewHandle != IntPtr.Zero)
        {
            UnmapViewOfFile (viewHandle);
        }
        if (mappingHandle != IntPtr.Zero)
        {
            CloseHandle (mappingHandle);
        }
        // Zeroing both handles makes further calls, including a second Dispose, do nothing.
        viewHandle = (mappingHandle = IntPtr.Zero);
    }
    
    public void Dispose ()
    {
        CloseViews ();
    }

    [DllImport ("kernel32.dll", EntryPoint = "CreateFileMapping", SetLastError = true)]
    private static extern IntPtr CreateFileMapping (IntPtr hFile, int lpAttributes, SharedMemoryFile.FileProtection flProtect, uint dwMaximumSizeHigh, uint dwMaximumSizeLow, string lpName);
    
    [DllImport ("kernel32.dll", EntryPoint = "OpenFileMapping", SetLastError = true)]
    private static extern IntPtr OpenFileMapping (SharedMemoryFile.FileRights dwDesiredAccess, bool bInheritHandle, string lpName);
    
    [DllImport ("kernel32.dll", EntryPoint = "MapViewOfFile", SetLastError = true)]
    private static extern IntPtr MapViewOfFile (IntPtr hFileMappingObject, SharedMemoryFile.FileRights dwDesiredAccess, uint dwFileOffsetHigh, uint dwFileOffsetLow, uint dwNumberOfBytesToMap);
    
    [DllImport ("Kernel32.dll", EntryPoint = "UnmapViewOfFile")]
    private static extern bool UnmapViewOfFile (IntPtr map);
    
    [DllImport ("kernel32.dll", EntryPoint = "CloseHandle")]
    private static extern int CloseHandle (IntPtr hHandle);

    private enum FileProtection : uint
    {
        ReadOnly = 2U,
        ReadWrite = 4U
    }
    
    private enum FileRights : uint
    {
        Read = 4U,
        Write = 2U,
        ReadWrite = 6U
    }
}

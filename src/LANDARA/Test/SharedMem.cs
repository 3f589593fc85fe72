using System;
using System.IO;
using System.IO.MemoryMappedFiles;

namespace LANDARA.Test
{
    /// <summary>
    /// A block of memory shared by name with a test worker. It is backed by a file of that name in the temp
    /// folder, which the worker maps too (named maps do not cross processes everywhere). Creating it starts
    /// the block zeroed. The pointer from Open is valid until Close.
    /// </summary>
    class SharedMem
    {
        private string _path;
        private uint _size;
        private MemoryMappedFile _file;
        private MemoryMappedViewAccessor _view;

        public SharedMem(string name, uint size)
        {
            _path = Path.Combine(Path.GetTempPath(), name);
            _size = size;
            using (FileStream stream = _Stream())
            {
                stream.SetLength(0);
                stream.SetLength(size);
            }
        }

        private FileStream _Stream()
        {
            return new FileStream(_path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite | FileShare.Delete);
        }

        public unsafe IntPtr Open()
        {
            _file = MemoryMappedFile.CreateFromFile(_Stream(), null, _size, MemoryMappedFileAccess.ReadWrite, null, HandleInheritability.None, false);
            _view = _file.CreateViewAccessor(0, _size);
            byte* pointer = null;
            _view.SafeMemoryMappedViewHandle.AcquirePointer(ref pointer);
            return new IntPtr(pointer);
        }

        public void Close()
        {
            _view.SafeMemoryMappedViewHandle.ReleasePointer();
            _view.Dispose();
            _file.Dispose();
        }
    }
}

/*
 * Exposes a block of named shared memory laid out as GPU3DShMemStruct, which carries the test
 * settings and the worker's feedback. Every property, and UseConfig, maps the block with Open,
 * reads or writes through the raw pointer, and unmaps it with Close. Each access is therefore
 * self-contained, and the pointer is valid only between those two calls. The settings fields are
 * read-write here, while FPS and NumErrors have only getters in this class.
 */
using System.Runtime.InteropServices;

namespace LANDARA.Test
{
    /// <summary>
    /// Sequential layout keeps the ten 2-byte fields in declaration order, 20 bytes in all, so the
    /// field offsets follow the order written here.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct GPU3DShMemStruct
    {
        /// <summary>
        /// GPU3D treats 1 as still starting.
        /// </summary>
        public ushort Status;

        public ushort StopFlag;

        public ushort ResX;

        public ushort ResY;

        public ushort Refresh;

        public ushort ErrorCheck;

        public ushort FullScreen;

        public ushort ShComp;

        public ushort NumErrors;

        public ushort FPS;
    };

    internal class GPU3DShMem
    {
        #region Fields

        private const string _shMemName = "OCCTGPU3DShMem";

        private SharedMem _shMem;

        private unsafe GPU3DShMemStruct* _shMemPtr;
        #endregion

        public GPU3DShMem()
        {
            // The mapping size comes from Marshal.SizeOf of the struct, so adding a field there
            // also changes the block size.
            _shMem = new SharedMem(_shMemName, (uint)Marshal.SizeOf(typeof(GPU3DShMemStruct)));
        }

        #region Methods

        private unsafe void Open()
        {
            // The pointer from Open stays in _shMemPtr after Close, so Open must run again before
            // every dereference.
            _shMemPtr = (GPU3DShMemStruct*)_shMem.Open().ToPointer();
        }

        private void Close()
        {
            _shMem.Close();
        }
        #endregion

        /// <summary>
        /// Writes the settings under one Open and Close and marks the worker as starting.
        /// </summary>
        public unsafe void UseConfig(GPU3DConfig config)
        {
            // NumErrors and FPS are not written here and keep whatever values they had.
            Open();
            // GPU3D.UpdateStatus reports this value of 1 as Starting until something else changes
            // it.
            _shMemPtr->Status = 1;
            _shMemPtr->StopFlag = 0;
            _shMemPtr->ResX = config.ResX;
            _shMemPtr->ResY = config.ResY;
            _shMemPtr->Refresh = config.Refresh;
            _shMemPtr->ErrorCheck = config.ErrorCheck;
            _shMemPtr->FullScreen = config.FullScreen;
            _shMemPtr->ShComp = config.ShComp;
            Close();
        }

        #region Properties

        public unsafe ushort Status
        {
            get
            {
                // The value is copied into a local before Close, so it is read while the block is
                // still mapped.
                Open();
                ushort val = _shMemPtr->Status;
                Close();
                return val;
            }

            set
            {
                Open();
                _shMemPtr->Status = (ushort)value;
                Close();
            }
        }

        public unsafe ushort StopFlag
        {
            get
            {
                Open();
                ushort val = _shMemPtr->StopFlag;
                Close();
                return val;
            }

            set
            {
                Open();
                _shMemPtr->StopFlag = (ushort)value;
                Close();
            }
        }

        public unsafe ushort ResX
        {
            get
            {
                Open();
                ushort val = _shMemPtr->ResX;
                Close();
                return val;
            }

            set
            {
                Open();
                _shMemPtr->ResX = value;
                Close();
            }
        }

        public unsafe ushort ResY
        {
            get
            {
                Open();
                ushort val = _shMemPtr->ResY;
                Close();
                return val;
            }

            set
            {
                Open();
                _shMemPtr->ResY = value;
                Close();
            }
        }

        public unsafe ushort Refresh
        {
            get
            {
                Open();
                ushort val = _shMemPtr->Refresh;
                Close();
                return val;
            }

            set
            {
                Open();
                _shMemPtr->Refresh = value;
                Close();
            }
        }

        public unsafe ushort ErrorCheck
        {
            get
            {
                Open();
                ushort val = _shMemPtr->ErrorCheck;
                Close();
                return val;
            }

            set
            {
                Open();
                _shMemPtr->ErrorCheck = value;
                Close();
            }
        }

        public unsafe ushort FullScreen
        {
            get
            {
                Open();
                ushort val = _shMemPtr->FullScreen;
                Close();
                return val;
            }

            set
            {
                Open();
                _shMemPtr->FullScreen = value;
                Close();
            }
        }
        public unsafe ushort ShComp
        {
            get
            {
                Open();
                ushort val = _shMemPtr->ShComp;
                Close();
                return val;
            }

            set
            {
                Open();
                _shMemPtr->ShComp = value;
                Close();
            }
        }

        /// <summary>
        /// FPS and NumErrors have no setters here and are only read.
        /// </summary>
        public unsafe ushort FPS
        {
            get
            {
                Open();
                ushort val = _shMemPtr->FPS;
                Close();
                return val;
            }
        }

        public unsafe ushort NumErrors
        {
            get
            {
                Open();
                ushort val = _shMemPtr->NumErrors;
                Close();
                return val;
            }
        }
        #endregion
    };
}

/*
 * Wraps a named shared memory block that holds one SH11GPU record, so the graphics test can be
 * configured and its progress read. Each property maps one field: it acquires a pointer from the
 * SharedMemWrapper, reads or writes that single field, then releases it, so no pointer is held
 * between calls. UseConfig writes a whole GPU3DConf under one acquisition, zeroes the counters and
 * sets status last. FPS and NumErrors have no setter; only UseConfig resets them.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace LANDARA.Test.SharedMemory
{
    /// <summary>
    /// Settings and results for the graphics test, exchanged with the test engine through the
    /// shared memory block named "LANDARA_Shmem5". The block is sized from the SH11GPU layout, so that
    /// struct must match the engine's layout field for field.
    /// </summary>
    public class GPU3DShMemDX11
    {
        /// <summary>
        /// Owns the mapping for the block and is created once in the constructor with the block's
        /// name and byte size.
        /// </summary>
        SharedMemWrapper _Wrapper;

        /// <summary>
        /// Typed view of the block, valid only between AcquirePointer and ReleasePointer and
        /// reassigned on every acquisition.
        /// </summary>
        unsafe SH11GPU* _Pointer;

        public GPU3DShMemDX11()
        {
            // The size is the marshalled size of the managed struct, so adding or reordering
            // SH11GPU fields changes both the block size and every field offset.
            _Wrapper = new SharedMemWrapper("LANDARA_Shmem5", (uint)Marshal.SizeOf(typeof(SH11GPU)));
        }

        unsafe void AcquirePointer()
        {
            // Turns the IntPtr from the wrapper into an SH11GPU pointer, and every field access in
            // this class goes through this call first.
            _Pointer = (SH11GPU*)_Wrapper.AcquirePointer().ToPointer();
        }

        void ReleasePointer()
        {
            // Pairs with each AcquirePointer, and each accessor calls it right after its single
            // field access.
            _Wrapper.ReleasePointer();
        }

        #region *** PROPERTIES ***

        /// <summary>
        /// Each accessor is its own acquire and release round, so reading several properties one
        /// after another gives no consistent snapshot of the block.
        /// </summary>
        public unsafe UInt16 Status
        {
            get
            {
                AcquirePointer();
                UInt16 ret = _Pointer->status;
                ReleasePointer();
                return ret;
            }
            set
            {
                AcquirePointer();
                _Pointer->status = value;
                ReleasePointer();
            }
        }

        public unsafe UInt16 StopFlag
        {
            get
            {
                AcquirePointer();
                UInt16 ret = _Pointer->stopflag;
                ReleasePointer();
                return ret;
            }
            set
            {
                AcquirePointer();
                _Pointer->stopflag = value;
                ReleasePointer();
            }
        }

        public unsafe UInt16 AdapterNum
        {
            get
            {
                AcquirePointer();
                UInt16 ret = _Pointer->adapter_num;
                ReleasePointer();
                return ret;
            }
            set
            {
                AcquirePointer();
                _Pointer->adapter_num = value;
                ReleasePointer();
            }
        }

        public unsafe UInt16 MemToUse
        {
            get
            {
                AcquirePointer();
                UInt16 ret = _Pointer->memtouse;
                ReleasePointer();
                return ret;
            }
            set
            {
                AcquirePointer();
                _Pointer->memtouse = value;
                ReleasePointer();
            }
        }

        public unsafe UInt16 ResX
        {
            get
            {
                AcquirePointer();
                UInt16 ret = _Pointer->resx;
                ReleasePointer();
                return ret;
            }
            set
            {
                AcquirePointer();
                _Pointer->resx = value;
                ReleasePointer();
            }
        }

        public unsafe UInt16 ResY
        {
            get
            {
                AcquirePointer();
                UInt16 ret = _Pointer->resy;
                ReleasePointer();
                return ret;
            }
            set
            {
                AcquirePointer();
                _Pointer->resy = value;
                ReleasePointer();
            }
        }

        public unsafe UInt16 Refresh
        {
            get
            {
                AcquirePointer();
                UInt16 ret = _Pointer->refresh;
                ReleasePointer();
                return ret;
            }
            set
            {
                AcquirePointer();
                _Pointer->refresh = value;
                ReleasePointer();
            }
        }

        public unsafe UInt16 ErrorCheck
        {
            get
            {
                AcquirePointer();
                UInt16 ret = _Pointer->errcheck;
                ReleasePointer();
                return ret;
            }
            set
            {
                AcquirePointer();
                _Pointer->errcheck = value;
                ReleasePointer();
            }
        }

        public unsafe UInt16 FullScreen
        {
            get
            {
                AcquirePointer();
                UInt16 ret = _Pointer->fullscreen;
                ReleasePointer();
                return ret;
            }
            set
            {
                AcquirePointer();
                _Pointer->fullscreen = value;
                ReleasePointer();
            }
        }

        public unsafe UInt16 ShComp
        {
            get
            {
                AcquirePointer();
                UInt16 ret = _Pointer->shader_compiler;
                ReleasePointer();
                return ret;
            }
            set
            {
                AcquirePointer();
                _Pointer->shader_compiler = value;
                ReleasePointer();
            }
        }

        public unsafe UInt16 FpsLimit
        {
            get
            {
                AcquirePointer();
                UInt16 ret = _Pointer->fps_limit;
                ReleasePointer();
                return ret;
            }
            set
            {
                AcquirePointer();
                _Pointer->fps_limit = value;
                ReleasePointer();
            }
        }

        /// <summary>
        /// Read-only here; the only write to fps in this class is the reset in UseConfig.
        /// </summary>
        public unsafe UInt16 FPS
        {
            get
            {
                AcquirePointer();
                UInt16 ret = _Pointer->fps;
                ReleasePointer();
                return ret;
            }
        }

        /// <summary>
        /// Also read-only here; UseConfig resets numerrors to 0.
        /// </summary>
        public unsafe UInt16 NumErrors
        {
            get
            {
                AcquirePointer();
                UInt16 ret = _Pointer->numerrors;
                ReleasePointer();
                return ret;
            }
        }

        /// <summary>
        /// UseConfig does not touch this field, so it keeps whatever value was last written.
        /// </summary>
        public unsafe UInt16 NumSensors
        {
            get
            {
                AcquirePointer();
                UInt16 ret = _Pointer->numsensors;
                ReleasePointer();
                return ret;
            }
            set
            {
                AcquirePointer();
                _Pointer->numsensors = value;
                ReleasePointer();
            }
        }
        #endregion

        #region *** METHODS ***

        private unsafe void CopyString(string source, byte* destbuf, int count)
        {
            // Characters outside ASCII do not survive this conversion, because .NET's ASCII
            // encoding puts '?' in place of each one.
            byte[] utf8 = Encoding.UTF8.GetBytes(source);
            byte[] ascii = Encoding.Convert(Encoding.UTF8, Encoding.ASCII, utf8);

            int cinc = ascii.Length;
            // Caps the copy at 248 bytes so the terminator still fits: a 300-character string
            // copies 248 bytes and writes 0 at index 248, so destbuf must hold at least 249 bytes.
            if (cinc > 0xF8)
            {
                cinc = 0xF8;
            }
            for (int i = 0; i < cinc; i++)
            {
                destbuf[i] = ascii[i];
            }

            // Null terminator; an empty source writes only this byte, at index 0.
            destbuf[cinc] = 0;
        }

        public unsafe void UseConfig(GPU3DConf config)
        {
            // A single acquisition covers every write below, unlike the per-property accessors.
            AcquirePointer();
            _Pointer->adapter_num = config.GPUAdapterID;
            _Pointer->memtouse = config.MemoryToUse;
            _Pointer->resx = config.ResX;
            _Pointer->resy = config.ResY;
            // A 60 Hz request is written as 59 when SysInfoWrapper reports IsSeven; any other rate
            // is written unchanged.
            if ((config.RefreshRate == 60) && CPUZ.SysInfoWrapper.Instance.IsSeven)
            {
                _Pointer->refresh = 59;
            }
            else
            {
                _Pointer->refresh = config.RefreshRate;
            }

            _Pointer->errcheck = config.CheckErrors;
            _Pointer->fullscreen = config.FullScreen;
            _Pointer->shader_compiler = config.ShaderComplexity;
            _Pointer->fps_limit = config.FPSLimit;
            // Results from a previous run are cleared before the run is flagged.
            _Pointer->fps = 0;
            _Pointer->stopflag = 0;
            _Pointer->numerrors = 0;
            // Status is written last, after all settings and cleared counters, so it becomes 1
            // only once the block is fully filled in.
            _Pointer->status = 1;

            ReleasePointer();
        }
        #endregion
    }
}

// Stand-in for the Silk.NET.DXGI package (not served): the DXGI factory, adapter and output calls
// of the GPU list, made through dxgi.dll's COM tables. Where dxgi.dll is missing, CreateDXGIFactory1
// throws DllNotFoundException and the caller lists no adapter.
using System;
using System.Runtime.InteropServices;
using Silk.NET.Core.Native;

namespace Silk.NET.DXGI
{
    public unsafe sealed class DXGI
    {
        private DXGI()
        {
        }

        public static DXGI GetApi() => new DXGI();

        public int CreateDXGIFactory1(ref Guid riid, void** ppFactory) => NativeCreateDXGIFactory1(ref riid, ppFactory);

        [DllImport("dxgi.dll", EntryPoint = "CreateDXGIFactory1")]
        private static extern int NativeCreateDXGIFactory1(ref Guid riid, void** ppFactory);
    }

    /// <summary>
    /// Only R8G8B8A8 UNORM is declared here, while Silk.NET's Format lists every DXGI format.
    /// </summary>
    public enum Format
    {
        FormatR8G8B8A8Unorm = 28,
    }

    public enum GpuPreference
    {
        GpuPreferenceUnspecified = 0,
        GpuPreferenceMinimumPower = 1,
        GpuPreferenceHighPerformance = 2,
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public unsafe struct AdapterDesc1
    {
        public fixed char Description[128];
        public uint VendorId;
        public uint DeviceId;
        public uint SubSysId;
        public uint Revision;
        public nuint DedicatedVideoMemory;
        public nuint DedicatedSystemMemory;
        public nuint SharedSystemMemory;
        public Luid AdapterLuid;
        public uint Flags;
    }

    /// <summary>
    /// Here the refresh rate is two flat fields, and ordering and scaling are plain ints. Silk.NET
    /// uses a Rational struct and enums for these, and the memory layout is the same either way.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct ModeDesc
    {
        public uint Width;
        public uint Height;
        public uint RefreshRateNumerator;
        public uint RefreshRateDenominator;
        public Format Format;
        public int ScanlineOrdering;
        public int Scaling;
    }

    /// <summary>
    /// Unlike Silk.NET's COM structs, none of the interface structs here offer AddRef or Release,
    /// so objects obtained through this stub can't be released through it.
    /// </summary>
    public unsafe struct IDXGIFactory1
    {
        public static readonly Guid Guid = new Guid("770aae78-f26f-4dba-a829-253c83d1b387");

        public void** LpVtbl;

        public int QueryInterface(ref Guid riid, void** ppvObject)
        {
            fixed (IDXGIFactory1* self = &this)
            fixed (Guid* id = &riid)
            {
                return ((delegate* unmanaged[Stdcall]<IDXGIFactory1*, Guid*, void**, int>)LpVtbl[0])(self, id, ppvObject);
            }
        }

        public int EnumAdapters1(uint adapter, IDXGIAdapter1** ppAdapter)
        {
            fixed (IDXGIFactory1* self = &this)
            {
                return ((delegate* unmanaged[Stdcall]<IDXGIFactory1*, uint, IDXGIAdapter1**, int>)LpVtbl[12])(self, adapter, ppAdapter);
            }
        }
    }

    public unsafe struct IDXGIFactory6
    {
        public static readonly Guid Guid = new Guid("c1b6694f-ff09-44a9-b03c-77900a0a1d17");

        public void** LpVtbl;

        public int EnumAdapterByGpuPreference(uint adapter, GpuPreference gpuPreference, Guid* riid, void** ppvAdapter)
        {
            fixed (IDXGIFactory6* self = &this)
            {
                return ((delegate* unmanaged[Stdcall]<IDXGIFactory6*, uint, GpuPreference, Guid*, void**, int>)LpVtbl[29])(self, adapter, gpuPreference, riid, ppvAdapter);
            }
        }
    }

    public unsafe struct IDXGIAdapter1
    {
        public static readonly Guid Guid = new Guid("29038f61-3839-4626-91fd-086879011a05");

        public void** LpVtbl;

        public int EnumOutputs(uint output, IDXGIOutput** ppOutput)
        {
            fixed (IDXGIAdapter1* self = &this)
            {
                return ((delegate* unmanaged[Stdcall]<IDXGIAdapter1*, uint, IDXGIOutput**, int>)LpVtbl[7])(self, output, ppOutput);
            }
        }

        public int GetDesc1(AdapterDesc1* pDesc)
        {
            fixed (IDXGIAdapter1* self = &this)
            {
                return ((delegate* unmanaged[Stdcall]<IDXGIAdapter1*, AdapterDesc1*, int>)LpVtbl[10])(self, pDesc);
            }
        }
    }

    public unsafe struct IDXGIOutput
    {
        public void** LpVtbl;

        public int GetDisplayModeList(Format enumFormat, uint flags, uint* pNumModes, ModeDesc* pDesc)
        {
            fixed (IDXGIOutput* self = &this)
            {
                return ((delegate* unmanaged[Stdcall]<IDXGIOutput*, Format, uint, uint*, ModeDesc*, int>)LpVtbl[8])(self, enumFormat, flags, pNumModes, pDesc);
            }
        }
    }
}

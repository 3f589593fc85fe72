/*
 * Builds a list of graphics adapters through DXGI when the object is constructed, and exposes it
 * through GetSensors. The constructor first tries enumeration in high-performance preference
 * order, which needs IDXGIFactory6, and falls back to plain EnumAdapters1 only when that returns
 * false. Each enumeration method clears the list on any exception, so the fallback starts empty.
 * For each adapter, the display modes of its first output are collected as width-x-height strings.
 */
using System;
using System.Collections.Generic;
using Silk.NET.DXGI;
using Silk.NET.Core.Native;

/// <summary>
/// Detects the graphic adapters of the system
/// </summary>
public sealed class GpuAdapterDetector : ISensorProvider
{
    /// <summary>
    /// DXGI_ENUM_MODES_INTERLACED
    /// </summary>
    private const uint EnumModesInterlaced = 1;

    #region Private Methods

    /// <summary>
    /// Gets the graphic cards via dx method.
    /// </summary>
    private unsafe bool GetGpusViaDxMethod()
    {
        try
        {
            var dxgi = DXGI.GetApi();
            var factory = default(IDXGIFactory1*);

            var guid = IDXGIFactory1.Guid;
            // ThrowHResult turns a failed HRESULT into an exception, which the catch below turns
            // into a false result.
            SilkMarshal.ThrowHResult(dxgi.CreateDXGIFactory1(&guid, (void**)&factory));

            var currentIndex = 0u;
            var adapter = default(IDXGIAdapter1*);
            
            // The loop stops at the first non-zero result; after the last adapter DXGI returns
            // DXGI_ERROR_NOT_FOUND, and any other failure also ends enumeration.
            while ((*factory).EnumAdapters1(currentIndex, &adapter) == 0)
            {
                var desc = new AdapterDesc1();
                
                SilkMarshal.ThrowHResult((*adapter).GetDesc1(&desc));

                // An adapter with this DeviceId gets an LandaraGpu that is built but never added to
                // the list.
                if (desc.DeviceId == 140)
                {
                    new LandaraGpu(desc, new List<string> { ResourceStrings.GetString(1375907398) }, currentIndex);
                }
                else
                {
                    var resolutions = GetSupportedResolutionsDxWay(adapter);
                    var newGpu = new LandaraGpu(desc, resolutions, currentIndex);

                    // This fallback adds only adapters whose IsVisible() is true. The preference
                    // method adds every listed adapter.
                    if (newGpu.IsVisible())
                    {
                        GetSensors().Add(newGpu);
                    }
                }

                currentIndex++;
            }

            return true;
        }
        catch (Exception)
        {
            // Adapters added before the failure are removed, so the caller sees an empty list.
            GetSensors().Clear();
            return false;
        }
    }

    /// <summary>
    /// Gets the graphic cards via preference method.
    /// </summary>
    private unsafe bool GetGpusViaPreferenceMethod()
    {
        try
        {
            var dxgi = DXGI.GetApi();
            var factory = default(IDXGIFactory1*);
            var guid = IDXGIFactory1.Guid;
            SilkMarshal.ThrowHResult(dxgi.CreateDXGIFactory1(&guid, (void**)&factory));

            var factory6 = default(IDXGIFactory6*);
            var factory6Guid = IDXGIFactory6.Guid;
            // Throws where IDXGIFactory6 is not supported, so this method returns false and the
            // constructor tries the plain method.
            SilkMarshal.ThrowHResult((*factory).QueryInterface(&factory6Guid, (void**)&factory6));

            var currentIndex = 0u;
            var guids = IDXGIAdapter1.Guid;
            var adapter = default(IDXGIAdapter1*);

            // Adapters are listed in high-performance order. Each index is the position in that
            // order and is handed to LandaraGpu.
            while ((*factory6).EnumAdapterByGpuPreference(currentIndex, GpuPreference.GpuPreferenceHighPerformance, &guids, (void**)&adapter) == 0)
            {
                var desc = new AdapterDesc1();
                
                SilkMarshal.ThrowHResult((*adapter).GetDesc1(&desc));

                if (desc.DeviceId == 140)
                {
                    new LandaraGpu(desc, new List<string> { ResourceStrings.GetString(1375907398) }, currentIndex);
                }
                else
                {
                    var resolutions = GetSupportedResolutionsDxWay(adapter);
                    var newGpu = new LandaraGpu(desc, resolutions, currentIndex);

                    GetSensors().Add(newGpu);
                }

                currentIndex++;
            }

            return true;
        }
        catch (Exception)
        {
            GetSensors().Clear();
            return false;
        }
    }

    /// <summary>
    /// Gets the supported resolutions dx way.
    /// </summary>
    private unsafe List<string> GetSupportedResolutionsDxWay(IDXGIAdapter1* adapter)
    {
        try
        {
            var resolutions = new List<string>();

            var output = default(IDXGIOutput*);
            // Only the first output is read; an adapter with no outputs gets an empty list.
            var result = (*adapter).EnumOutputs(0, &output);
            if (result != 0)
            {
                return resolutions;
            }

            var numModes = 0u;
            // The first call passes a null buffer to get the mode count only; the second call
            // fills an array of that size.
            result = (*output).GetDisplayModeList(Format.FormatR8G8B8A8Unorm, EnumModesInterlaced, &numModes, null);
            if (result != 0)
            {
                return resolutions;
            }

            var desc = new ModeDesc[numModes];
            if (numModes > 0)
            {
                // The array is pinned so DXGI can write into it. The result of this second call is
                // not checked.
                fixed (ModeDesc* pmd = desc)
                {
                    (*output).GetDisplayModeList(Format.FormatR8G8B8A8Unorm, EnumModesInterlaced, &numModes, pmd);
                }
            }


            for (var i = 0; i < numModes; i++)
            {
                // Each mode gives one string such as "1920x1080", so modes of the same size at
                // different refresh rates give repeated entries.
                resolutions.Add(desc[i].Width + "x" + desc[i].Height);
            }

            return resolutions;
        }
        catch
        {
            // Any exception while reading modes gives a one-entry list holding a resource text.
            return new List<string> { ResourceStrings.GetString(1375907398) };
        }
    }

    private void SetSensors(List<ISensorDescriptor> sensors)
    {
        m_Sensors = sensors;
    }

    private void SetSensorRoot(TestOptions sensorRoot)
    {
        m_SensorRoot = sensorRoot;
    }

    #endregion

    #region Fields

    private List<ISensorDescriptor> m_Sensors;

    private TestOptions m_SensorRoot;

    #endregion

    #region Public Methods

    public List<ISensorDescriptor> GetSensors()
    {
        return m_Sensors;
    }

    public TestOptions GetSensorRoot()
    {
        return m_SensorRoot;
    }

    #endregion

    #region Constructor

    /// <summary>
    /// Default constructor
    /// </summary>
    public GpuAdapterDetector()
    {
        // The list must exist before enumeration, because both methods add to it and clear it.
        SetSensors(new List<ISensorDescriptor>());

        try
        {
            if (!GetGpusViaPreferenceMethod())
            {
                GetGpusViaDxMethod();
            }
        }
        catch
        {
            // This is the only place the root is set; otherwise GetSensorRoot returns null.
            SetSensorRoot(new TestOptions());
            GetSensors().Clear();
            GetSensors().Add(GetSensorRoot());
        }
    }

    #endregion
}

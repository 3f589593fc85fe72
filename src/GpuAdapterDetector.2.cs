/*
 * Collects DXGI graphics adapters, along with the display modes of each adapter's first output.
 * The constructor first enumerates adapters in high-performance preference order through
 * IDXGIFactory6. If that pass throws, the list is cleared and filled again by plain EnumAdapters1,
 * which leaves out adapters marked hidden. The constructor's own catch replaces the list with one
 * empty GraphicCardInfo, which also becomes the summary. GetGpus returns the live list itself.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Silk.NET.Core.Native;
using Silk.NET.DXGI;

public sealed class GpuAdapterDetector : IItemsProvider
{
    private List<AdapterInfoBase> _gpuInformationDataViewModels;
    private GraphicCardInfo _graphicCardInfo;

    public GpuAdapterDetector()
    {
        SetItems(new List<AdapterInfoBase>());

        try
        {
            // A false result means the preference-ordered pass failed and has already emptied the
            // list, so the fallback starts clean.
            if (!TryGetHighPerformanceAdapter())
            {
                InitializeGpuInformationUsingDxgiApi();
            }
        }
        catch
        {
            // fall back to a placeholder graphics card entry
            SetSummary(new GraphicCardInfo());
            this.GetGpus().Clear();
            this.GetGpus().Add(GetSummary());
        }
    }

    public List<AdapterInfoBase> GetGpus() => _gpuInformationDataViewModels;

    private void SetItems(List<AdapterInfoBase> items)
    {
        _gpuInformationDataViewModels = items;
    }

    public GraphicCardInfo GetSummary() => _graphicCardInfo;

    private void SetSummary(GraphicCardInfo graphicCardInfo)
    {
        _graphicCardInfo = graphicCardInfo;
    }

    private unsafe bool InitializeGpuInformationUsingDxgiApi()
    {
        try
        {
            DXGI dxgi = DXGI.GetApi();
            IDXGIFactory1* dxgiFactory = null;

            // a list of available adapters
            Guid dxgiFactoryGuid = IDXGIFactory1.Guid;
            // ThrowHResult turns a failing HRESULT into an exception, which the catch below
            // converts into an empty list and false.
            SilkMarshal.ThrowHResult(dxgi.CreateDXGIFactory1(ref dxgiFactoryGuid, (void**)&dxgiFactory));

            uint adapterIndex = 0;
            IDXGIAdapter1* adapter = null;


            // EnumAdapters1 returns 0 (S_OK) while the index is in range. The first non-zero
            // result, such as not-found past the last adapter, ends the loop.
            while ((*dxgiFactory).EnumAdapters1(adapterIndex, &adapter) == 0)
            {
                AdapterDesc1 adapterDesc = default;
                SilkMarshal.ThrowHResult((*adapter).GetDesc1(&adapterDesc));

                if (adapterDesc.DeviceId == 140) // "Microsoft Basic Render Driver"
                {
                    _ = new GpuAdapter(adapterDesc, new List<string> { AppConstants.None }, adapterIndex);
                    // The index must still advance for a skipped adapter, or the loop would query
                    // the same adapter again.
                    adapterIndex++;
                    continue;
                }

                List<string> resolutions = GetAvailableGpuResolutions(adapter);
                GpuAdapter cCOlDModelDropdownItem = new GpuAdapter(adapterDesc, resolutions, adapterIndex);
                // Only adapters that GpuAdapter does not mark as hidden are listed; the
                // preference-ordered pass has no such filter.
                if (!cCOlDModelDropdownItem.GetIsHidden())
                {
                    this.GetGpus().Add(cCOlDModelDropdownItem);
                }

                adapterIndex++;
            }

            return true;
        }
        catch (Exception)
        {
            this.GetGpus().Clear();
            return false;
        }
    }

    private unsafe bool TryGetHighPerformanceAdapter()
    {
        uint adapterIndex = 0;
        IDXGIAdapter1* adapter = null;

        try
        {
            // Create DXGI factory
            DXGI dxgi = DXGI.GetApi();
            IDXGIFactory1* factory = null;
            Guid dxgiFactoryGuid = IDXGIFactory1.Guid;
            SilkMarshal.ThrowHResult(dxgi.CreateDXGIFactory1(ref dxgiFactoryGuid, (void**)&factory));


            // Try to get IDXGIFactory6 for preference-based adapter selection
            IDXGIFactory6* factory6 = null;
            Guid dxgiFactory6Guid = IDXGIFactory6.Guid;
            // QueryInterface fails where IDXGIFactory6 is not available. ThrowHResult then throws,
            // and the caller falls back to plain enumeration.
            SilkMarshal.ThrowHResult((*factory).QueryInterface(ref dxgiFactory6Guid, (void**)&factory6));
            // Enumerate adapters by GPU preference (IDXGIFactory6)
            adapterIndex = 0;
            Guid dxgiAdapter1Guid = IDXGIAdapter1.Guid;

            // Adapters come in preference order, so index 0 is the high-performance adapter, and
            // that index is what each GpuAdapter records.
            while ((*factory6).EnumAdapterByGpuPreference(adapterIndex, GpuPreference.GpuPreferenceHighPerformance, &dxgiAdapter1Guid, (void**)&adapter) == 0)
            {
                AdapterDesc1 adapterDescriptor = default;
                SilkMarshal.ThrowHResult((*adapter).GetDesc1(&adapterDescriptor));
                string gpuId = Marshal.PtrToStringAuto((IntPtr)adapterDescriptor.Description);

                if (adapterDescriptor.DeviceId == 140) // "Microsoft Basic Render Driver"
                {
                    _ = new GpuAdapter(adapterDescriptor, new List<string> { AppConstants.None }, adapterIndex);
                    adapterIndex++;
                    continue;
                }

                List<string> resolutions = GetAvailableGpuResolutions(adapter);
                GpuAdapter cCOlDModelDropdownItem = new GpuAdapter(adapterDescriptor, resolutions, adapterIndex);
                this.GetGpus().Add(cCOlDModelDropdownItem);
                adapterIndex++;
                continue;
            }

            return true;
        }
        catch (Exception)
        {
            this.GetGpus().Clear();
            return false;
        }
    }

    private unsafe List<string> GetAvailableGpuResolutions(IDXGIAdapter1* adapter)
    {
        try
        {
            List<string> result = new List<string>();

            // Get Output
            IDXGIOutput* output = null;
            // Only output 0 is inspected. An adapter with no attached output gets a non-zero
            // HRESULT and yields an empty list.
            int hresultOutput = (*adapter).EnumOutputs(0, &output);
            if (hresultOutput != 0)
            {
                return result;
            }

            // Get Output Capabilities
            uint modes = 0;
            // With a null buffer this call only writes the number of modes into modes; the second
            // call fills the array.
            int hresultModes = (*output).GetDisplayModeList(Format.FormatR8G8B8A8Unorm, 1, &modes, null);
            if (hresultModes != 0)
            {
                return result;
            }

            // Pinning an empty array gives a null pointer, hence the modes > 0 guard on the fill
            // call; the loop then runs zero times.
            fixed (ModeDesc* pDesc = new ModeDesc[modes])
            {
                if (modes > 0)
                {
                    (*output).GetDisplayModeList(Format.FormatR8G8B8A8Unorm, 1, &modes, pDesc);
                }

                for (int i = 0; i < modes; i++)
                {
                    // Each mode becomes text such as "1920 x 1080". The same size at several
                    // refresh rates appears as repeated entries.
                    result.Add($"{pDesc[i].Width} x {pDesc[i].Height}");
                }
            }

            return result;
        }
        catch
        {
            // An exception yields a one-item list holding the None marker, unlike the empty list
            // returned for a missing output.
            return new List<string>() { AppConstants.None };
        }
    }
}

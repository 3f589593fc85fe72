/*
 * Test result view model that receives a VRAM test result.
 */
using System.ComponentModel;

using GarteVio.Data.Tests.Vram;

public interface IVramResultHandler : ITestResultViewModel, INotifyPropertyChanged
{
    void SetVramTestResult(VramTestResult result);
}

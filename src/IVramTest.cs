/*
 * Bindable property collection updated from a VRAM test result.
 */
using System.ComponentModel;
using GarteVio.Data.Tests.Vram;

public interface IVramTest : IPropertyCollection, INotifyPropertyChanged
{
    void Update(VramTestResult result);
}

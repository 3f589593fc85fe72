/*
 * Bindable property collection that receives CPU Landara test results through Update.
 */
using System.ComponentModel;
using GarteVio.Data.Tests.Landara;

public interface ICpuLandaraResultConsumer : IPropertyCollection, INotifyPropertyChanged
{
    void Update(CpuLandaraTestResult result);
}

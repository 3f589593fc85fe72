using System.ComponentModel;

public interface IHardwareView : INotifyPropertyChanged
{
}

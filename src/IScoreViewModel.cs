using System.ComponentModel;

public interface IScoreViewModel : INotifyPropertyChanged
{
}

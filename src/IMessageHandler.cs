/// <summary>
/// A dialog launcher that handles a HardwareComponent.
/// </summary>
public interface IMessageHandler : IDialogLauncher
{
    void Handle(HardwareComponent p0);
}

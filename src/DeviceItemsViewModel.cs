/*
 * Builds a list of descriptors from the children of the component named "Analysis" in the sensor
 * source's hardware tree, once at construction and again on each Refresh.
 */
using System.Collections.Generic;

public sealed class DeviceItemsViewModel : IComponentProvider
{
    private readonly ISensorSource _sensorSource;
    private readonly ModelFactory _modelFactory;
    private HardwareComponent _rootComponent;
    private List<IHwInfoDescriptor> _components;

    public DeviceItemsViewModel(ISensorSource sensorSource, ModelFactory modelFactory)
    {
        this._sensorSource = sensorSource;
        this._modelFactory = modelFactory;
        this.Refresh();
    }

    public List<IHwInfoDescriptor> GetComponents()
    {
        return this._components;
    }

    private void SetComponents(List<IHwInfoDescriptor> value)
    {
        this._components = value;
    }

    public void Refresh()
    {
        // Takes the first component the lookup returns for that name.
        this._rootComponent = this._sensorSource.GetHardwareInfo().FindByName("Analysis")[0];

        // Installs a new list instead of clearing the old one, so a list a caller got from
        // GetComponents earlier keeps its old contents.
        this.SetComponents(new List<IHwInfoDescriptor>());

        foreach (HardwareComponent item in this._rootComponent.GetChildren())
        {
            this.GetComponents()
                .Add(this._modelFactory.CreateHwInfoDescriptor(item));
        }
    }
}

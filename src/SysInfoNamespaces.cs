// Namespaces that SysInfoViewModel.2.cs imports; none of their types is used.
namespace GarteVio.Services.Monitoring { }
namespace GarteVio.ViewModels.Tests { }
namespace GarteVio.ViewModels.User { }

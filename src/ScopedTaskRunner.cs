/*
 * Runs a dialog launcher inside a SimpleInjector scope created for this call. The factory resolves
 * the launcher from that scope, which is disposed once the awaited run finishes or throws,
 * releasing its scoped services.
 */
using System;
using System.Threading.Tasks;
using SimpleInjector;

public sealed class ScopedTaskRunner : IDialogLauncher
{
    private readonly Container _container;

    private readonly Func<Scope, IDialogLauncher> _launcherFactory;

    public ScopedTaskRunner(
        Container container,
        Func<Scope, IDialogLauncher> launcherFactory
    )
    {
        _container = container;

        _launcherFactory = launcherFactory;
    }

    public async Task RunAsync()
    {
        using (Scope scope = new Scope(_container))
        {
            IDialogLauncher launcher = _launcherFactory(scope);

            await launcher.RunAsync();
        }
    }
}

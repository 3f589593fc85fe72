/*
 * Window automation peer whose GetChildrenCore returns null, so UI Automation sees the window
 * without child peers.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Automation.Peers;

public sealed class MainWindowAutomationPeer : WindowAutomationPeer
{
    public MainWindowAutomationPeer(Window owner)
        : base(owner)
    {
    }

    protected override List<AutomationPeer> GetChildrenCore()
    {
        return null;
    }
}

/*
 * Supplies an automation peer for a window that returns no child peers to UI automation.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Automation.Peers;

public sealed class MainWindowAutomationPeer : WindowAutomationPeer
{
    public MainWindowAutomationPeer(Window window) : base(window)
    {
    }

    protected override List<AutomationPeer>? GetChildrenCore()
    {
        return null;
    }
}

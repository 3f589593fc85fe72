// Stand-ins for MaterialDesignThemes' ColorZone and Transitioner (not served): plain containers.
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace MaterialDesignThemes.Wpf
{
    public class ColorZone : ContentControl
    {
    }
}

namespace MaterialDesignThemes.Wpf.Transitions
{
    public class Transitioner : Selector
    {
    }
}

// Stand-in for MaterialDesignThemes' PaletteHelper and ITheme (not served): the application's
// current theme, kept in its resources.
using System.Windows;

namespace MaterialDesignThemes.Wpf
{
    public interface ITheme
    {
    }

    public class PaletteHelper
    {
        private const string ThemeKey = "MaterialDesignThemes.Wpf.Theme";

        public ITheme GetTheme()
        {
            return Application.Current?.Resources[ThemeKey] as ITheme ?? new Theme();
        }

        public void SetTheme(ITheme theme)
        {
            if (Application.Current != null)
            {
                Application.Current.Resources[ThemeKey] = theme;
            }
        }

        private sealed class Theme : ITheme
        {
        }
    }
}

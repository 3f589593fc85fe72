using System;
using System.ComponentModel;
using System.Windows;
using CheetNET.Wpf;
using Cheet = CheetNET.Wpf.Cheet;
using RenderMode = System.Windows.Interop.RenderMode;

namespace App.Shell
{
	public sealed class ShellApplication : System.Windows.Application
	{
		private AppSettings settings;
		private bool contentLoaded;

		public void AttachSettings(AppSettings appSettings)
		{
			if (settings == null)
			{
				settings = appSettings;
				settings.GetUserSettings().PropertyChanged += OnSettingsPropertyChanged;
				ApplyRenderMode(settings.GetUserSettings().RenderMode);
			}
		}

		private void OnSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == ResourceStrings.GetString(-2145973162))
			{
				ApplyRenderMode(settings.GetUserSettings().RenderMode);
			}
		}

		private void ApplyRenderMode(ErrorSource renderMode)
		{
			System.Windows.Media.RenderOptions.ProcessRenderMode = ((renderMode == ErrorSource.Hardware) ? RenderMode.Default : RenderMode.SoftwareOnly);
		}

		[System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[System.Diagnostics.DebuggerNonUserCode]
		public void LoadXaml()
		{
			if (contentLoaded)
			{
				return;
			}
			contentLoaded = true;
			System.Uri resourceLocater = new System.Uri(ResourceStrings.GetString(-2145934661), System.UriKind.Relative);
			System.Windows.Application.LoadComponent(this, resourceLocater);
		}

		[STAThread]
		[System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[System.Diagnostics.DebuggerNonUserCode]
		public static void Main()
		{
			ShellApplication app = new ShellApplication();
			app.LoadXaml();
			app.Run();
		}
	}
}

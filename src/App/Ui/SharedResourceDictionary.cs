/*
 * Provides a resource dictionary that loads each source URI once and shares the result. The first
 * instance given a URI loads it and registers itself in a static cache, and later instances merge
 * that cached instance instead of loading the URI again. In design mode the setter only records
 * the URI, and nothing is loaded or cached.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Ink;
using System.Windows.Media.Media3D;
using System.Windows.Media.TextFormatting;

namespace App.Ui
{
	/// <summary>
	/// SkinResourceDictionary
	/// </summary>
	public sealed class SkinResourceDictionary : System.Windows.ResourceDictionary
	{
		private System.Uri sourceUri;

		public SkinResourceDictionary()
		{
		}

		/// <summary>
		/// Keyed by the URI exactly as passed to the setter, not by the re-parsed copy in
		/// sourceUri, and entries are never removed.
		/// </summary>
		private static readonly System.Collections.Generic.Dictionary<System.Uri, ResourceDictionary> SharedDictionaries = new System.Collections.Generic.Dictionary<System.Uri, ResourceDictionary>();

		public System.Uri SourceUri
		{
			get
			{
				if (!IsInDesignMode())
				{
					return this.sourceUri;
				}
				return base.Source;
			}
			set
			{
				if (IsInDesignMode())
				{
					try
					{
						this.sourceUri = new Uri(value.OriginalString, UriKind.RelativeOrAbsolute);
					}
					catch
					{
					}
					return;
				}
				try
				{
					this.sourceUri = new Uri(value.OriginalString, UriKind.RelativeOrAbsolute);
				}
				catch
				{
				}
				if (!SkinResourceDictionary.SharedDictionaries.ContainsKey(value))
				{
					base.Source = value;
					SkinResourceDictionary.SharedDictionaries.Add(value, this);
					return;
				}
				base.MergedDictionaries.Add(SkinResourceDictionary.SharedDictionaries[value]);
			}
		}

		/// <summary>
		/// Reads the default value registered for DesignerProperties.IsInDesignModeProperty on
		/// DependencyObject instead of asking any particular element.
		/// </summary>
		private static bool IsInDesignMode()
		{
			return (bool)System.ComponentModel.DependencyPropertyDescriptor.FromProperty(DesignerProperties.IsInDesignModeProperty, typeof(DependencyObject)).Metadata.DefaultValue;
		}
	}
}

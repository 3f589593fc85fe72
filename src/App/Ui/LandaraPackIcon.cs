/*
 * Defines an icon control over ControlzEx's PackIconBase whose kinds are LandaraPackIconKind
 * values. The static constructor points the default style lookup at this type. Each instance hands
 * the base class a factory that builds the map from kind to string, and the base class then picks
 * the string for the control's current Kind.
 */
using System;
using System.Collections.Generic;

using System.Windows;
using ControlzEx;
using GarteVio.Providers.Icons;

namespace App.Ui
{
	/// <summary>
	/// LandaraPackIcon
	/// </summary>
	public sealed class LandaraPackIcon : ControlzEx.PackIconBase<GarteVio.Providers.Icons.LandaraPackIconKind>
	{
		/// <summary>
		/// Registers this type as its own default style key, so the control takes its template from
		/// a style keyed by LandaraPackIcon rather than from the base class.
		/// </summary>
		static LandaraPackIcon()
		{
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(LandaraPackIcon), new FrameworkPropertyMetadata(typeof(LandaraPackIcon)));
		}
	
		/// <summary>
		/// The base receives a factory rather than a finished map, so CreateIconData runs only when
		/// the base class invokes it.
		/// </summary>
		public LandaraPackIcon() : base(() => LandaraPackIcon.CreateIconData())
		{
		}
		
		/// <summary>
		/// Builds a new dictionary with one entry for each of the ten listed kinds; Dictionary.Add
		/// throws on a repeated key, so adding a kind twice fails here, and a kind left out has no
		/// entry at all.
		/// </summary>
		private static IDictionary<GarteVio.Providers.Icons.LandaraPackIconKind, string> CreateIconData()
		{
			var dictionary = new Dictionary<GarteVio.Providers.Icons.LandaraPackIconKind, string>();
			dictionary.Add(GarteVio.Providers.Icons.LandaraPackIconKind.Cpu, StringResolver.ResolveString(-406597092));
			dictionary.Add(GarteVio.Providers.Icons.LandaraPackIconKind.Gpu, StringResolver.ResolveString(-406639195));
			dictionary.Add(GarteVio.Providers.Icons.LandaraPackIconKind.PowerSupply, StringResolver.ResolveString(-406638958));
			dictionary.Add(GarteVio.Providers.Icons.LandaraPackIconKind.Motherboard, StringResolver.ResolveString(-406639781));
			dictionary.Add(GarteVio.Providers.Icons.LandaraPackIconKind.Storage, StringResolver.ResolveString(-406642141));
			dictionary.Add(GarteVio.Providers.Icons.LandaraPackIconKind.Memory, StringResolver.ResolveString(-406635427));
			dictionary.Add(GarteVio.Providers.Icons.LandaraPackIconKind.Magnifier, StringResolver.ResolveString(-406636393));
			dictionary.Add(GarteVio.Providers.Icons.LandaraPackIconKind.Other, StringResolver.ResolveString(-406636869));
			dictionary.Add(GarteVio.Providers.Icons.LandaraPackIconKind.System, StringResolver.ResolveString(-406636639));
			dictionary.Add(GarteVio.Providers.Icons.LandaraPackIconKind.StabilityCertificate, StringResolver.ResolveString(-406636771));
			return dictionary;
		}
	}
}

/*
 * Describes one display adapter, its memory sizes and supported resolutions, and checks a
 * requested resolution against them.
 */
using System.Collections.Generic;

namespace LANDARA.DirectX
{
	public sealed class DxAdapter
	{
		public bool IsDefault;
		public int Ordinal;
		public string Description;
		public int DedicatedVideoMem;
		public int DedicatedSystemMem;
		public int SharedSystemMem;
		public List<DxAdapterResolution> Resolutions = new List<DxAdapterResolution>();

		public DxAdapter()
		{
		}

		public override string ToString()
		{
			return Description;
		}

		public bool SupportsResolution(DxAdapterResolution resolution)
		{
			// Custom sizes are always accepted; otherwise only width and height are compared,
			// ignoring each listed entry's custom flag.
			if (resolution.IsCustom)
			{
				return true;
			}
			foreach (DxAdapterResolution existing in Resolutions)
			{
				if (resolution.ResX == existing.ResX && resolution.ResY == existing.ResY)
				{
					return true;
				}
			}
			return false;
		}
	}
}

/*
 * Holds a width and height pair, or a custom marker, for display in lists and for comparison.
 */
using LANDARA.Translation;

namespace LANDARA.DirectX
{
	public sealed class DxAdapterResolution
	{
		public int ResX;
		public int ResY;
		public bool IsCustom = false;

		public DxAdapterResolution()
		{
		}

		public DxAdapterResolution(int resx, int resy, bool iscustom)
		{
			this.ResX = resx;
			this.ResY = resy;
			this.IsCustom = iscustom;
		}

		public override string ToString()
		{
			if (IsCustom)
			{
				return Translator.Instance._("Custom");
			}
			return ResX.ToString() + " x " + ResY.ToString();
		}

		public bool IsSameAs(DxAdapterResolution other)
		{
			if (other == null)
			{
				return false;
			}
			// Unlike the adapter's width-and-height check, the custom flag must match too, so a
			// custom 800x600 differs from a listed 800x600.
			return IsCustom == other.IsCustom && ResX == other.ResX && ResY == other.ResY;
		}
	}
}

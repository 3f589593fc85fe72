using System;
using System.Xml.Serialization;

namespace LANDARA.Translation
{
	/// <summary>
	/// Summary description for Translation.
	/// </summary>
	[Serializable]
	public class Translation
	{
		/// <summary>
		/// key.
		/// </summary>
		public string key;
		/// <summary>
		/// Value.
		/// </summary>
		public string value;
		
		/// <summary>
		/// CTOR.
		/// </summary>
		public Translation()
		{
		}

		/// <summary>
		/// Parameterised CTOR.
		/// </summary>
		/// <param name="pkey">Key.</param>
		/// <param name="pvalue">Value.</param>
		public Translation(string pkey, string pvalue)
		{
			// Either argument may be null. They are stored as given.
			key = pkey;
			value = pvalue;
		}
	}		
}

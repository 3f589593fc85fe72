/*
 * Builds one hardware-info section from XML and offers lookups over its properties. The
 * constructor sorts each ENTRY child by its description into flags, skipped unknown entries or
 * regular properties. The getters search those properties case-insensitively by entry name, by
 * property type or by a substring of the entry name. They return the description as text, or as a
 * number with -1 when nothing matches or the text does not parse.
 */
namespace GarteVio.Models.SysInfo.HwInfo
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml;

    public class HwInfoComponentSection
    {
        public HwInfoComponentSection(string name)
        {
            Properties = new List<HwInfoComponentProperty>();
            Flags = new List<string>();
            Name = name;
        }

        public HwInfoComponentSection(XmlNode xmlNode)
        {
            Properties = new List<HwInfoComponentProperty>();
            Flags = new List<string>();
            foreach (XmlNode childNode in xmlNode.ChildNodes)
            {
                switch (childNode.Name.ToUpperInvariant())
                {
                    case "SECTION":
                        // Name is set only when the SECTION child is reached, so entries that come
                        // before it receive whatever Name holds at that point.
                        Name = childNode.InnerText;
                        break;
                    case "ENTRY":
                        var prop = new HwInfoComponentProperty(childNode, Name);
                        // Description is compared in upper case, so "flag" and "Flag" both mark a
                        // flag, and only its Entry text is kept in Flags.
                        if (prop.Description.ToUpperInvariant() == "FLAG")
                        {
                            // flags are marked as "Flag" in description
                            Flags.Add(prop.Entry);
                        }
                        else if (prop.Description.ToUpperInvariant() == "UNKNOWN ENTRY")
                        {
                            // ignore unknown entries
                        }
                        else
                        {
                            Properties.Add(new HwInfoComponentProperty(childNode, Name)); // regular properties
                        }

                        break;
                }
            }
        }

        public string Name { get; set; }
        public List<HwInfoComponentProperty> Properties { get; private set; }
        public List<string> Flags { get; private set; }

        public string GetPropertyStringValueFromEntry(string entry)
        {
            // List.Find returns the first match, so with duplicate entry names only the earliest
            // property is used.
            var prop = Properties.Find(a => a.Entry.ToUpperInvariant() == entry.ToUpperInvariant());
            return prop != null ? prop.Description : string.Empty;
        }

        public string GetPropertyStringValueFromType(string propertyType)
        {
            // PropertyType is null when the XML lacks it; the null-conditional makes such
            // properties compare unequal rather than throw.
            var prop = Properties.Find(a => a.PropertyType?.ToUpperInvariant() == propertyType.ToUpperInvariant());
            return prop != null ? prop.Description : string.Empty;
        }

        public int GetPropertyIntValueFromEntry(string entry)
        {
            var prop = Properties.Find(a => a.Entry.ToUpperInvariant() == entry.ToUpperInvariant());
            if (prop == null)
            {
                return -1;
            }

            // A missing property and a non-numeric description both yield -1, so callers cannot
            // tell them apart from each other or from a stored value of -1.
            if (int.TryParse(prop.Description, out var val))
            {
                return val;
            }

            return -1;
        }

        public int GetPropertyIntValueFromType(string propertyType)
        {
            var prop = Properties.Find(a => a.PropertyType?.ToUpperInvariant() == propertyType.ToUpperInvariant());
            if (prop == null)
            {
                return -1;
            }

            if (int.TryParse(prop.Description, out var val))
            {
                return val;
            }

            return -1;
        }

        public int GetTimingIntValueFromEntry(string entryContains)
        {
            var prop = Properties.Find(a => a.Entry.ToUpperInvariant().Contains(entryContains.ToUpperInvariant()));
            if (prop == null)
            {
                return -1;
            }

            // Keeps only the digits wherever they appear, e.g. "16-18-18-38" becomes 16181838 and
            // "CL 16" becomes 16; a description with no digits, or with more digits than an int
            // holds, gives -1.
            var value = new string(prop.Description.Where(a => char.IsDigit(a)).ToArray());
            if (int.TryParse(value, out var val))
            {
                return val;
            }

            return -1;
        }
    }
}

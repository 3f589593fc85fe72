using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Newtonsoft.Json;

namespace GarteVio.Models.SysInfo.HwInfo
{
    /// <summary>
    /// Class to store information for components of type property, e.g. memory.
    /// </summary>
    public class HwInfoComponentProperty
    {
        /// <summary>
        /// Constructor to read the information from the xml node of the xml file.
        /// </summary>
        public HwInfoComponentProperty(XmlNode xmlNode, string sectionName)
        {
            // Child element names match in any case, and unknown ones are ignored. A repeated
            // element overwrites the earlier one, and a missing one leaves its property null.
            SectionName = sectionName;
            foreach (XmlNode propertyNode in xmlNode.ChildNodes)
            {
                switch (propertyNode.Name.ToUpperInvariant())
                {
                    case ("ENTRY"):
                        Entry = propertyNode.InnerText;
                        break;
                    case ("DESCRIPTION"):
                        Description = propertyNode.InnerText;
                        break;
                    case ("TYPE"):
                        PropertyType = propertyNode.InnerText;
                        break;
                    default:
                        break;
                }
            }
        }
        public string Entry { get; set; }
        public string Description { get; set; }
        public string PropertyType { get; set; }
        /// <summary>
        /// Only Entry, Description and PropertyType are written to JSON.
        /// </summary>
        [JsonIgnore]
        public string SectionName { get; set; }
        [JsonIgnore]
        public bool IsExpanded { get; set; } = false;
    }
    /// <summary>
    /// Class to store the information of component of type section, e.g. memory.
    /// </summary>
    public class HwInfoComponentSection
    {
        public HwInfoComponentSection(string name)
        {
            Properties = new List<HwInfoComponentProperty>();
            Flags = new List<string>();
            Name = name;
        }
        /// <summary>
        /// Constructor to read the information from the xml node of the xml file.
        /// </summary>
        public HwInfoComponentSection(XmlNode xmlNode)
        {
            Properties = new List<HwInfoComponentProperty>();
            Flags = new List<string>();
            // SHORTNAME must come before the PROPERTY elements; properties read before it get a
            // null SectionName.
            foreach (XmlNode sectionNode in xmlNode.ChildNodes)
            {
                switch (sectionNode.Name.ToUpperInvariant())
                {
                    case ("SHORTNAME"):
                        Name = sectionNode.InnerText;
                        break;
                    case ("PROPERTY"):
                        var componentProperty = new HwInfoComponentProperty(sectionNode, Name);
                        // Every PROPERTY needs a DESCRIPTION here. A description of "FLAG" in any
                        // case turns the Entry into a flag, not a property.
                        if (componentProperty.Description.ToUpperInvariant() == "FLAG")
                        {
                            Flags.Add(componentProperty.Entry);
                        }
                        else if (componentProperty.Description.ToUpperInvariant() != "ECCFATALERRORS")
                        {
                            // ECCFATALERRORS: The number shown is not meaningful, because they are not resetable.
                            Properties.Add(new HwInfoComponentProperty(sectionNode, Name));
                        }
                        break;
                    default:
                        break;
                }
            }
        }
        public string Name { get; set; }
        public List<HwInfoComponentProperty> Properties { get; private set; }
        public List<string> Flags { get; private set; }

        /// <summary>
        /// Returns the value for a specific entry.
        /// </summary>
        public string GetPropertyStringValueFromEntry(string entry)
        {
            // Entry must be non-null on every property. Matching ignores case and the first match
            // wins; the Description is the value returned.
            var property = Properties.Find(prop => prop.Entry.ToUpperInvariant() == entry.ToUpperInvariant());
            if (property != null)
            {
                return property.Description;
            }
            return string.Empty;
        }
        /// <summary>
        /// Returns the value for a specific property type.
        /// </summary>
        public string GetPropertyStringValueFromType(string propertyType)
        {
            // Properties with no type never match.
            var property = Properties.Find(prop => prop.PropertyType?.ToUpperInvariant() == propertyType.ToUpperInvariant());
            if (property != null)
            {
                return property.Description;
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns the (first match of the) value for a specific entry.
        /// </summary>
        public int GetPropertyIntValueFromEntry(string entry)
        {
            var property = Properties.Find(prop => prop.Entry.ToUpperInvariant() == entry.ToUpperInvariant());
            // Returns -1 when nothing matches or the description is not an integer, so a stored -1
            // cannot be told apart from a miss.
            if (property != null && int.TryParse(property.Description, out var value))
            {
                return value;
            }
            return -1;
        }

        /// <summary>
        /// Returns the (first match of the) value for a specific property type.
        /// </summary>
        public int GetPropertyIntValueFromType(string propertyType)
        {
            var property = Properties.Find(prop => prop.PropertyType?.ToUpperInvariant() == propertyType.ToUpperInvariant());
            if (property != null && int.TryParse(property.Description, out var value))
            {
                return value;
            }
            return -1;
        }

        /// <summary>
        /// Returns the (first match of the) value for any entry that contains a specific entry.
        /// Used for timing values which usually have subtimings
        /// CL: timings.GetTimingIntValueFromEntry("CL")
        /// RC: timings.GetTimingIntValueFromEntry("RC")
        /// </summary>
        public int GetTimingIntValueFromEntry(string entryContains)
        {
            // A substring match in list order. "RC" also matches an entry such as "tRCD" if that
            // one comes first.
            var property = Properties.Find(prop => prop.Entry.ToUpperInvariant().Contains(entryContains.ToUpperInvariant()));
            if (property == null)
            {
                return -1;
            }
            // Remove extended timing characters
            var value = new string(property.Description.Where(char.IsDigit).ToArray());
            if (int.TryParse(value, out var result))
            {
                return result;
            }
            return -1;
        }
    }
}

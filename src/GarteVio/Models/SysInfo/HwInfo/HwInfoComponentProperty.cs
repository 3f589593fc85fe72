/*
 * Holds one hardware-info property read from an XML element: the ENTRY, DESCRIPTION and
 * PROPERTYTYPE children, matched case-insensitively, fill the three serialized fields, while
 * SectionName and IsExpanded are kept out of JSON.
 */
using System.Xml;
using Newtonsoft.Json;

namespace GarteVio.Models.SysInfo.HwInfo
{
    public class HwInfoComponentProperty
    {
        public HwInfoComponentProperty(XmlNode xmlNode, string sectionName)
        {
            SectionName = sectionName;
            foreach (XmlNode childNode in xmlNode.ChildNodes)
            {
                // Other child names are ignored, and a child that is absent leaves its property
                // null.
                switch (childNode.Name.ToUpperInvariant())
                {
                    case "ENTRY":
                        Entry = childNode.InnerText;
                        break;
                    case "DESCRIPTION":
                        Description = childNode.InnerText;
                        break;
                    case "PROPERTYTYPE":
                        PropertyType = childNode.InnerText;
                        break;
                }
            }
        }

        public string Entry { get; set; }
        public string Description { get; set; }
        public string PropertyType { get; set; }

        [JsonIgnore] public string SectionName { get; set; }

        [JsonIgnore] public bool IsExpanded { get; set; }
    }
}

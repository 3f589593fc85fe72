/*
 * Builds a tree of hardware components from an XML node by sorting each child element, by its
 * upper-cased name, into text, sections, child components or meta properties. Meta properties are
 * gathered into one section that is placed first. Every section is then split into either a sorted
 * flag list or a flat property list for display, and both lists are fixed at construction.
 * FindByName and FindByNameCopy walk the children recursively to collect matching components.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Newtonsoft.Json;
using GarteVio.Models.SysInfo.HwInfo;

public sealed class HardwareComponent
{
    private string _text;
    private List<HwInfoComponentSection> _sections;
    private List<HardwareComponent> _children;

    public HardwareComponent(XmlNode node)
    {
        SetChildren(new List<HardwareComponent>());
        SetSections(new List<HwInfoComponentSection>());
        // A node whose name matches the component tag gets an empty Name, so only named nodes can
        // be found by FindByName.
        Name = node.Name.ToUpperInvariant() == HardwareInfoSectionNames.ComponentName ? string.Empty : node.Name;

        var metaSection = new HwInfoComponentSection(HardwareInfoSectionNames.MetaSection);
        foreach (XmlNode child in node.ChildNodes)
        {
            // Tag names are compared upper-cased, so matching ignores case; elements with any
            // other name are skipped.
            var nameUpper = child.Name.ToUpperInvariant();
            switch (nameUpper)
            {
                case HardwareInfoSectionNames.Property:
                    // Each property element overwrites the text, so the last one wins.
                    SetText(child.InnerText);

                    var index = GetText().IndexOf("--", StringComparison.Ordinal);
                    // If the character five places after the first "--" is not a space, every "--"
                    // gets a trailing space: for "AB--CDEFG" the index is 2, position 7 is 'F',
                    // and the result is "AB-- CDEFG".
                    if (index >= 0 && GetText().Length > index + 5 && GetText()[index + 5] != ' ')
                    {
                        SetText(GetText().Replace("--", "-- "));
                    }

                    break;
                case HardwareInfoSectionNames.Section:
                    GetSections().Add(new HwInfoComponentSection(child));
                    break;
                case HardwareInfoSectionNames.Node:
                    // A node element is a container, and each of its children becomes a child
                    // component.
                    foreach (XmlNode childNode in child.ChildNodes)
                    {
                        GetChildren().Add(new HardwareComponent(childNode));
                    }

                    break;
                case HardwareInfoSectionNames.ComponentName:
                    GetChildren().Add(new HardwareComponent(child));
                    break;
                case HardwareInfoSectionNames.Meta:
                    metaSection.Properties.Add(new HwInfoComponentProperty(child, HardwareInfoSectionNames.MetaSection));
                    break;
            }
        }

        // The meta section is inserted only when it has properties, and at index 0 so that it
        // comes before the parsed sections.
        if (metaSection.Properties.Count > 0)
        {
            GetSections().Insert(0, metaSection);
        }

        Properties = new List<HwInfoComponentProperty>();
        Flags = new List<string>();
        foreach (var section in GetSections())
        {
            // A section with flags and at most one property is treated as a flag list; any other
            // section contributes only its properties, so its flags are not collected.
            if (section.Flags.Count > 0 && section.Properties.Count <= 1)
            {
                Flags = Flags.Concat(section.Flags).ToList();
            }
            else
            {
                Properties = Properties.Concat(section.Properties).ToList();
            }
        }

        // Flags are sorted with the default string comparer, which is culture sensitive.
        Flags.Sort();
    }

    public string GetSummary()
    {
        return AppInfo.GetChannelName();
    }

    public string Name { get; set; }

    public string GetText()
    {
        return _text;
    }

    public void SetText(string value)
    {
        _text = value;
    }

    public List<HwInfoComponentSection> GetSections()
    {
        return _sections;
    }

    private void SetSections(List<HwInfoComponentSection> sections)
    {
        _sections = sections;
    }

    public List<HardwareComponent> GetChildren()
    {
        return _children;
    }

    private void SetChildren(List<HardwareComponent> children)
    {
        _children = children;
    }

    [JsonIgnore]
    public List<string> Flags { get; private set; }

    [JsonIgnore]
    public List<HwInfoComponentProperty> Properties { get; private set; }

    /// <summary>
    /// Depth-first and pre-order: this node comes before its descendants, and the search does not
    /// stop at a match, so nested matches are included too.
    /// </summary>
    public List<HardwareComponent> FindByName(string name)
    {
        var result = new List<HardwareComponent>();

        if (Name == name)
        {
            result.Add(this);
        }

        foreach (var component in GetChildren())
        {
            result.AddRange(component.FindByName(name));
        }

        return result;
    }

    /// <summary>
    /// Same walk as FindByName; it recurses into FindByNameCopy and returns the matching instances
    /// themselves, not copies.
    /// </summary>
    public List<HardwareComponent> FindByNameCopy(string name)
    {
        var result = new List<HardwareComponent>();

        if (Name == name)
        {
            result.Add(this);
        }

        foreach (var component in GetChildren())
        {
            result.AddRange(component.FindByNameCopy(name));
        }

        return result;
    }
}

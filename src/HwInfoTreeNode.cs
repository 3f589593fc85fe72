/*
 * Builds a tree from an XML hardware report, one node per element. Each node keeps its text and
 * its SECTION children, and recurses into SECTIONS children and comment nodes. Loose PROPERTY
 * children are gathered into a synthetic "Properties" section placed first. All sections are then
 * flattened into two views: a sorted Flags list and an ordered Properties list. The two search
 * methods walk the finished tree depth-first, checking the parent before its children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Newtonsoft.Json;

public sealed class HwInfoTreeNode {

	string name;
	string text;
	List<GarteVio.Models.SysInfo.HwInfo.HwInfoComponentSection> sections;
	List<HwInfoTreeNode> children;
	List<string> flags;
	List<GarteVio.Models.SysInfo.HwInfo.HwInfoComponentProperty> properties;

	public HwInfoTreeNode(XmlNode node) {
		this.SetChildren(new List<HwInfoTreeNode>());
		this.SetSections(new List<GarteVio.Models.SysInfo.HwInfo.HwInfoComponentSection>());
		// Comment nodes become tree nodes with an empty Name, so a name search never matches them.
		this.Name = node.Name.ToUpperInvariant() == "#COMMENT" ? string.Empty : node.Name;
		GarteVio.Models.SysInfo.HwInfo.HwInfoComponentSection item = new("Properties");
		foreach(XmlNode childNode in node.ChildNodes) {
			switch(childNode.Name.ToUpperInvariant()) {
				case "#TEXT":
					this.SetText(childNode.InnerText);
					// The replacement runs only when a character exists five places after the
					// first "(TM" and is not a space. For "A(TM) XY", num is 1 and index 6 holds
					// 'X', so every "(TM" becomes "(™". For "A(TM)B", the length of 6 is not
					// greater than 6, so the text is unchanged.
					int num = this.GetText().IndexOf("(TM", StringComparison.Ordinal);
					if (num < 0 || this.GetText().Length <= num + 5 || this.GetText()[num + 5] == ' ') {
						break;
					}
					this.SetText(this.GetText().Replace("(TM", "(™"));
					break;
				case "SECTION":
					this.GetSections().Add(new GarteVio.Models.SysInfo.HwInfo.HwInfoComponentSection(childNode));
					break;
				case "SECTIONS":
					foreach(XmlNode sectionNode in childNode.ChildNodes) {
						this.GetChildren().Add(new HwInfoTreeNode(sectionNode));
					}
					break;
				case "#COMMENT":
					this.GetChildren().Add(new HwInfoTreeNode(childNode));
					break;
				case "PROPERTY":
					item.Properties.Add(new GarteVio.Models.SysInfo.HwInfo.HwInfoComponentProperty(childNode, "Properties"));
					break;
			}
		}
		if (item.Properties.Count > 0) {
			// The synthetic section goes in only when it holds properties, so nodes without loose
			// PROPERTY children get no empty "Properties" section.
			this.GetSections().Insert(0, item);
		}
		this.Properties = new List<GarteVio.Models.SysInfo.HwInfo.HwInfoComponentProperty>();
		this.Flags = new List<string>();
		foreach(GarteVio.Models.SysInfo.HwInfo.HwInfoComponentSection section in this.GetSections()) {
			// A section with flags and at most one property counts as flags only, and its single
			// property, if any, is dropped. Every other section contributes only its properties,
			// and any flags it has are ignored.
			if (section.Flags.Count > 0 && section.Properties.Count <= 1) {
				this.Flags = this.Flags.Concat(section.Flags).ToList();
			} else {
				this.Properties = this.Properties.Concat(section.Properties).ToList();
			}
		}
		// Only Flags is sorted; Properties keeps section order with the synthetic section first.
		this.Flags.Sort();
	}

	public string GetOperatingSystem() {
		return AppInfo.GetProductName();
	}
	public string Name {
		get {
			return this.name;
		}
		set {
			this.name = value;
		}
	}

	public string GetText() {
		return this.text;
	}

	public void SetText(string value) {
		this.text = value;
	}

	public List<GarteVio.Models.SysInfo.HwInfo.HwInfoComponentSection> GetSections() {
		return this.sections;
	}

	private void SetSections(List<GarteVio.Models.SysInfo.HwInfo.HwInfoComponentSection> value) {
		this.sections = value;
	}

	public List<HwInfoTreeNode> GetChildren() {
		return this.children;
	}

	private void SetChildren(List<HwInfoTreeNode> value) {
		this.children = value;
	}
	[JsonIgnore]
	public List<string> Flags {
		get {
			return this.flags;
		}
		private set {
			this.flags = value;
		}
	}
	[JsonIgnore]
	public List<GarteVio.Models.SysInfo.HwInfo.HwInfoComponentProperty> Properties {
		get {
			return this.properties;
		}
		private set {
			this.properties = value;
		}
	}

	/// <summary>
	/// Uses a pre-order walk with ordinal, case-sensitive equality on Name, returning the node
	/// itself before any matching descendants. An empty result means no match.
	/// </summary>
	public List<HwInfoTreeNode> FindNodesByName(string nodeName) {
		List<HwInfoTreeNode> list = new List<HwInfoTreeNode>();
		if (this.Name == nodeName) {
			list.Add(this);
		}
		foreach(HwInfoTreeNode child in this.GetChildren()) {
			list.AddRange(child.FindNodesByName(nodeName));
		}
		return list;
	}

	public List<HwInfoTreeNode> FindNodesMatching(string nodeName) {
		List<HwInfoTreeNode> list = new List<HwInfoTreeNode>();
		if (this.Name == nodeName) {
			list.Add(this);
		}
		foreach(HwInfoTreeNode child in this.GetChildren()) {
			list.AddRange(child.FindNodesMatching(nodeName));
		}
		return list;
	}
}

/*
 * Lists a dependency object's direct children by type: logical-tree children first, then
 * visual-tree children for Visual or Visual3D roots. Only one level is read, and an element found
 * in both trees is yielded twice.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;

public static class DependencyObjectExtensions {

	public static IEnumerable<T> FindDescendants<T>(DependencyObject root) where T : DependencyObject {
		return root.GetChildElements().OfType<T>();
	}

	public static IEnumerable<DependencyObject> GetChildElements(this DependencyObject root) {
		if (root == null) {
			yield break;
		}
		foreach(var child in LogicalTreeHelper.GetChildren(root)) {
			if (child is not DependencyObject element) {
				continue;
			}
			yield return element;
		}
		// VisualTreeHelper accepts only Visual or Visual3D, so other roots stop after their
		// logical children.
		if (root is not Visual && root is not Visual3D) {
			yield break;
		}
		int count = VisualTreeHelper.GetChildrenCount(root);
		int index;
		for(index = 0; index < count; index++) {
			yield return VisualTreeHelper.GetChild(root, index);
		}
	}
}

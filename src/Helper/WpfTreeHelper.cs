/*
 * Depth-first searches of the visual tree by element name, by ancestor type, or by both.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Ellemex.Framework.UXLibrary.Helper
{
	public static class WpfTreeHelper
	{
		/// <summary>
		/// Visits each element before its children and appends matches to the caller's list; the
		/// starting element itself is never tested.
		/// </summary>
		public static void FindVisualChildren(DependencyObject parent, string theName, List<object> result)
		{
			var count = VisualTreeHelper.GetChildrenCount(parent);
			for (int i = 0; i < count; i++) {
				var current = VisualTreeHelper.GetChild(parent, i);
                FrameworkElement fe = current as FrameworkElement;
				if (fe != null && fe.Name == theName)
					result.Add(fe);
				FindVisualChildren(current, theName, result);
			}
		}

		/// <summary>
		/// Begins at the parent, so the child never matches itself; returns null once the root is
		/// passed.
		/// </summary>
		public static T FindTypedParent<T>(DependencyObject child) where T : FrameworkElement
		{
			var parent = VisualTreeHelper.GetParent(child);
			var parentT = parent as T;
			if (parentT != null)
				return parentT;
			if (parent != null)
				return FindTypedParent<T>(parent);
			return default(T);
		}

		/// <summary>
		/// Returns the first depth-first match; an element with the right name but the wrong type
		/// is passed over.
		/// </summary>
		public static T FindUniqueTypedChildByName<T>(DependencyObject parent, string name) where T : FrameworkElement
		{
			var count = VisualTreeHelper.GetChildrenCount(parent);
			for (int i = 0; i < count; i++) {
				var current = VisualTreeHelper.GetChild(parent, i);
				var currentFe = current as FrameworkElement;
				var currentT = current as T;
				if (currentFe != null && currentFe.Name == name && currentT != null) {
					return currentT;
				}
				var result = FindUniqueTypedChildByName<T>(current, name);
				if (result != null) {
					return result;
				}
			}
			return default(T);
		}
	}
}

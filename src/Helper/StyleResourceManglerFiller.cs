/*
 * Gives the base class the dictionary set in TargetDictionary as PreparedDictionary, and calls
 * UpdateValue whenever that property changes; the element is sized 0 by 0 so it takes no layout
 * space.
 */
using System.Windows;

namespace Ellemex.Framework.UXLibrary.Helper
{
	public class StyleResourceManglerFiller : StyleResourceManglerBase
	{
		public static readonly DependencyProperty TargetDictionaryProperty = DependencyProperty.Register(
			"TargetDictionary", typeof(ResourceDictionary), typeof(StyleResourceManglerFiller), new UIPropertyMetadata(new PropertyChangedCallback((d, e) => {
				var c = (StyleResourceManglerFiller)d;
				c.UpdateValue();
			})));

		public StyleResourceManglerFiller()
		{
			Width = Height = 0;
		}

		public ResourceDictionary TargetDictionary
		{
			get { return (ResourceDictionary)GetValue(TargetDictionaryProperty); }
			set { SetValue(TargetDictionaryProperty, value); }
		}

		protected override ResourceDictionary PreparedDictionary { get { return TargetDictionary; } }
	}
}

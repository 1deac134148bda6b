/*
 * Shows its Content inside an inner non-focusable ContentControl bound to this control's Content,
 * and gives the base class that ContentControl's resources as PreparedDictionary. Each read of
 * PreparedDictionary clears those resources first, dropping whatever earlier reads left in them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Ellemex.Framework.UXLibrary.Helper
{
	[ContentProperty("Content")]
	public class StyleResourceManglerControl : StyleResourceManglerBase
	{
		ContentControl cc;

		public static readonly DependencyProperty ContentProperty = DependencyProperty.Register(
			"Content", typeof(FrameworkElement), typeof(StyleResourceManglerControl));

		public FrameworkElement Content
		{
			get { return (FrameworkElement)GetValue(ContentProperty); }
			set { SetValue(ContentProperty, value); }
		}

		public StyleResourceManglerControl()
		{
			cc = new ContentControl {
				Focusable = false,
			};
			cc.SetBinding(ContentControl.ContentProperty, new System.Windows.Data.Binding("Content") { Source = this });
			Child = cc;
		}

		protected override ResourceDictionary PreparedDictionary
		{
			get
			{
				var d = cc.Resources;
				d.Clear();
				return d;
			}
		}

	}
}

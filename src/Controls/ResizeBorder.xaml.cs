/*
 * User control whose only code loads its XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;

namespace Ellemex.Framework.UXLibrary.Controls
{
    public partial class ResizeBorder : UserControl
    {
        public ResizeBorder()
        {
            InitializeComponent();
        }
    }
}

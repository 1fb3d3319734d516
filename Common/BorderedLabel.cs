using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace MultiDiePlugin.Common
{
    /// <summary>
    /// Shows a text inside a thin border.
    /// </summary>
    public class BorderedLabel : Border
    {
        private TextBlock _textBlock = new TextBlock();

        public BorderedLabel()
        {
            BorderBrush = Brushes.Black;
            BorderThickness = new Thickness(1);
            Background = Brushes.White;
            Child = _textBlock;
        }

        /// <summary>
        /// The text shown.
        /// </summary>
        public string Text
        {
            get { return _textBlock.Text; }
            set { _textBlock.Text = value; }
        }
    }
}

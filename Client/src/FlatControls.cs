using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace VelveNix
{
    /// <summary>
    /// A Button drawn flat: its background colour and no border.
    /// </summary>
    public class FlatButton : Button
    {
        public FlatButton()
        {
            Background = new SolidColorBrush(Color.FromRgb(109, 127, 201));
            Foreground = Brushes.White;
            BorderThickness = new Thickness(0);
            SetResourceReference(StyleProperty, ToolBar.ButtonStyleKey);
        }
    }

    /// <summary>
    /// A CheckBox that carries a number, such as the problem type it stands for.
    /// </summary>
    public class FlatCheckBox : CheckBox
    {
        public int Value { get; set; }
    }

    public class FlatSlider : Slider
    {
    }

    /// <summary>
    /// Holds a front and a back; shows the back while IsFlipped.
    /// </summary>
    public class FlipPanel : Grid
    {
        private UIElement front;
        private UIElement back;
        private bool isFlipped;

        public UIElement FrontContent
        {
            get { return front; }
            set { front = value; Children.Add(value); Show(); }
        }

        public UIElement BackContent
        {
            get { return back; }
            set { back = value; Children.Add(value); Show(); }
        }

        public bool IsFlipped
        {
            get { return isFlipped; }
            set { isFlipped = value; Show(); }
        }

        private void Show()
        {
            if (front != null)
            {
                front.Visibility = isFlipped ? Visibility.Collapsed : Visibility.Visible;
            }
            if (back != null)
            {
                back.Visibility = isFlipped ? Visibility.Visible : Visibility.Collapsed;
            }
        }
    }
}

/*
 * A WPF user control whose colour, label and tag name are dependency properties, so XAML can set,
 * style or bind them. Each CLR property only wraps GetValue and SetValue.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ClockTester
{
    public partial class LED : UserControl
    {
        public LED()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Registered without metadata, so LEDColor is null until something sets it.
        /// </summary>
        public static readonly DependencyProperty LEDColorProperty =
            DependencyProperty.Register("LEDColor", typeof(Brush), typeof(LED));

        [System.ComponentModel.Category("Common Properties")]
        public Brush LEDColor
        {
            get { return (Brush)this.GetValue(LEDColorProperty); }
            set { this.SetValue(LEDColorProperty, value); }
        }

        /// <summary>
        /// Reads as the string "Text" when nothing has set it.
        /// </summary>
        public static readonly DependencyProperty LabelContentProperty =
            DependencyProperty.Register("LabelContent", typeof(object), typeof(LED), new PropertyMetadata("Text"));

        [System.ComponentModel.Category("Common Properties")]
        public object LabelContent
        {
            get { return this.GetValue(LabelContentProperty); }
            set { this.SetValue(LabelContentProperty, value); }
        }

        /// <summary>
        /// Typed as object with default "TagName", so any value, not only a string, is accepted.
        /// </summary>
        public static readonly DependencyProperty TagNameProperty =
            DependencyProperty.Register("TagName", typeof(object), typeof(LED), new PropertyMetadata("TagName"));

        [System.ComponentModel.Category("Common Properties")]
        public object TagName
        {
            get { return this.GetValue(TagNameProperty); }
            set { this.SetValue(TagNameProperty, value); }
        }
    }
}

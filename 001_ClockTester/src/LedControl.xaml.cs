/*
 * User control whose colour is set through the bindable LEDColor dependency property; the CLR
 * wrapper only reads and writes the registered value. The metadata gives no default, so the brush
 * is null until a caller or binding assigns one.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ClockTester
{
    public partial class LedControl : UserControl
    {
        #region LEDColor DependencyProperty
        [System.ComponentModel.Category("Common Properties")]
        public Brush LEDColor
        {
            get { return (Brush)GetValue(LEDColorProperty); }
            set { SetValue(LEDColorProperty, value); }
        }

        public static readonly DependencyProperty LEDColorProperty =
          DependencyProperty.Register("LEDColor", typeof(System.Windows.Media.Brush), typeof(LedControl), new PropertyMetadata());
        #endregion

        public LedControl()
        {
            this.InitializeComponent();
        }
    }
}

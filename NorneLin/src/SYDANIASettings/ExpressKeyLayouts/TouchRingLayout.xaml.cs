/*
 * Shrinks the inner circle of the touch ring to a third of its XAML size once the control is
 * built.
 */
using System.Windows.Controls;

namespace NorneLin.SYDANIASettings.ExpressKeyLayouts
{
    /// <summary>
    /// Interaction logic for TouchRingLayout.xaml
    /// </summary>
    public partial class TouchRing : UserControl
    {
        public TouchRing()
        {
            InitializeComponent();
            // A width of 90 becomes 30. An Auto (NaN) size stays NaN.
            InnerCircle.Width = InnerCircle.Width / 3;
            InnerCircle.Height = InnerCircle.Height / 3; 
        }
    }
}

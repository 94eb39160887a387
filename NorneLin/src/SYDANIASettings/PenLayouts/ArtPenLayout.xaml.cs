/*
 * Hides the pen tip highlight rectangle when a mouse or stylus enters the rectangle wired to these
 * handlers.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace NorneLin.SYDANIASettings.PenLayouts
{
    /// <summary>
    /// Interaction logic for ArtPenLayout.xaml
    /// </summary>
    public partial class ArtPenLayout : UserControl
    {
        public ArtPenLayout()
        {
            InitializeComponent();
        }

        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Collapsed removes the highlight from layout, so surrounding elements may shift.
        /// </summary>
        private void Rectangle_MouseEnter(object sender, MouseEventArgs e)
        {
            TipRectangle.Opacity = 0;
            TipRectangle.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// The stylus overload uses Hidden, which keeps the highlight's layout space.
        /// </summary>
        private void Rectangle_MouseEnter(object sender, StylusEventArgs e)
        {
            TipRectangle.Opacity = 0;
            TipRectangle.Visibility = Visibility.Hidden;
        }

        private void TipRectangle_MouseLeave(object sender, MouseEventArgs e)
        {
        }
    }
}

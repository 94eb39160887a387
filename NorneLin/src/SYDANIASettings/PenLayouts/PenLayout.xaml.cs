/*
 * Builds a settings panel for one pen from an identifier that may be either a numeric code string
 * or a display name. The constructor uses that identifier twice: first to pick the pen picture,
 * then to decide which barrel and eraser controls are shown. Both steps match the same string
 * exactly against fixed case labels, so an identifier that neither switch knows leaves the picture
 * empty and the controls as the XAML declares them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace NorneLin.SYDANIASettings.PenLayouts
{
    /// <summary>
    /// Interaction logic for PenLayout.xaml
    /// </summary>
    public partial class PenLayout : UserControl
    {
        public PenLayout(string PenID)
        {
            // InitializeComponent has to run first, because it loads the XAML and assigns PenImg
            // and the named panels and combos that the two following calls use; before it runs,
            // those fields are null.
            this.InitializeComponent();
            AddPenImage(PenID);
            HideAndShowPenControls(PenID);

        }
        private void AddPenImage(string PenID)  
        {
            // Each pen is reached by two labels, a code string and a name, and both map to the
            // same picture. The match is exact and case-sensitive, so "grip pen" falls through to
            // default and PenImg keeps whatever Source the XAML gave it.
            switch (PenID)
            {
                case "100802":
                case "Grip Pen":
                    PenImg.BeginInit();
                    // A relative pack URI that resolves to an image resource compiled into the
                    // NorneLin assembly.
                    PenImg.Source = new BitmapImage(new Uri("/NorneLin;component/Resources/GripPenNormal.png", UriKind.Relative));
                    PenImg.EndInit();
                    break;
                case "100804":
                case "Art Pen":
                    PenImg.BeginInit();
                    PenImg.Source = new BitmapImage(new Uri("/NorneLin;component/Resources/ArtPen.png", UriKind.Relative));
                    PenImg.EndInit();
                    break;
                case "100902":
                case "Airbrush Pen":
                    PenImg.BeginInit();
                    PenImg.Source = new BitmapImage(new Uri("/NorneLin;component/Resources/AirBrushPen.png", UriKind.Relative));
                    PenImg.EndInit();
                    break;
                case "Ink Pen":
                case "120802":
                    PenImg.BeginInit();
                    PenImg.Source = new BitmapImage(new Uri("/NorneLin;component/Resources/Inkling.png", UriKind.Relative));
                    PenImg.EndInit();
                    break;
                case "Classic Pen":
                case "140802":
                    PenImg.BeginInit();
                    PenImg.Source = new BitmapImage(new Uri("/NorneLin;component/Resources/ClassicPen.png", UriKind.Relative));
                    PenImg.EndInit();

                    break;
                default:
                    break;
            }
        }
        private void HideAndShowPenControls(string PenID)
        {
            // Grip, Art and Classic show all four controls, Airbrush shows all but
            // FrontBarrelCombo, and Ink collapses all four.
            switch (PenID)
            {
                case "100802":
                case "Grip Pen":
                case "100804":
                case "Art Pen":
                case "Classic Pen":
                case "140802":

                    EraserControlPanel.Visibility = System.Windows.Visibility.Visible;
                    BackBarrelCombo.Visibility = System.Windows.Visibility.Visible;
                    FrontBarrelCombo.Visibility = System.Windows.Visibility.Visible;
                    EraserCombo.Visibility = System.Windows.Visibility.Visible;
                    break;
                case "Airbrush Pen":
                case "100902":
                    EraserControlPanel.Visibility = System.Windows.Visibility.Visible;
                    BackBarrelCombo.Visibility = System.Windows.Visibility.Visible;
                    // Collapsed, unlike Hidden, also gives up the control's layout space, so the
                    // remaining controls close the gap.
                    FrontBarrelCombo.Visibility = System.Windows.Visibility.Collapsed;
                    EraserCombo.Visibility = System.Windows.Visibility.Visible;
                    break;
                case "Ink Pen":
                case "120802":
                    BackBarrelCombo.Visibility = System.Windows.Visibility.Collapsed;
                    FrontBarrelCombo.Visibility = System.Windows.Visibility.Collapsed;
                    EraserControlPanel.Visibility = System.Windows.Visibility.Collapsed;
                    EraserCombo.Visibility = System.Windows.Visibility.Collapsed;
                    break;
                // An unknown identifier changes no Visibility, leaving each control at its XAML
                // default.
                default:
                    break;
            }
        }

        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void Rectangle_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {

        }

        private void Rectangle_MouseEnter(object sender, System.Windows.Input.StylusEventArgs e)
        {

        }

        private void TipRectangle_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {

        }
    }
}

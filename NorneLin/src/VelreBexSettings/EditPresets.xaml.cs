/*
 * Code-behind for a WPF window whose layout comes from its XAML, with a mouse handler that lets
 * the user drag the window.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Effects;
using System.Windows.Forms;
using Microsoft.Win32;
using Microsoft.WindowsAPICodePack.Shell;

namespace VelreBexSettings
{
    /// <summary>
    /// Interaction logic for EditPresets.xaml
    /// </summary>
    public partial class EditPresets : Window
    {
        public EditPresets()
        {
            // Loads the XAML-defined content.
            InitializeComponent();
        }
        void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove requires the left button to be held, which this left-button-down event
            // ensures.
            this.DragMove();
        }
    }
}

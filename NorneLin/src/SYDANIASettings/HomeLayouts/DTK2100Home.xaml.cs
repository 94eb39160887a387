using System.Windows.Controls;

namespace NorneLin.SYDANIASettings.HomeLayouts
{
    /// <summary>
    /// Interaction logic for DTK2100Home.xaml
    /// </summary>
    public partial class DTK2100Home : UserControl
    {
        /// <summary>
        /// Loads the layout from the XAML; this control adds no behaviour.
        /// </summary>
        public DTK2100Home()
        {
            InitializeComponent();
        }
    }
}

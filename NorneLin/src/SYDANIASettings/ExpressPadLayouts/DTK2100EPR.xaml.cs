using System.Windows.Controls;

namespace NorneLin.SYDANIASettings.ExpressPadLayouts
{
    /// <summary>
    /// Interaction logic for DTK2100EPR.xaml
    /// </summary>
    public partial class DTK2100EPR : UserControl
    {
        /// <summary>
        /// Loads the layout from the XAML; this control adds no behaviour.
        /// </summary>
        public DTK2100EPR()
        {
            InitializeComponent();
        }
    }
}

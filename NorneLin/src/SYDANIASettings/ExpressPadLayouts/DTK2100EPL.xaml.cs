using System.Windows.Controls;

namespace NorneLin.SYDANIASettings.ExpressPadLayouts
{
    /// <summary>
    /// Interaction logic for DTK2100EPL.xaml
    /// </summary>
    public partial class DTK2100EPL : UserControl
    {
        /// <summary>
        /// Loads the layout from the XAML; this control adds no behaviour.
        /// </summary>
        public DTK2100EPL()
        {
            InitializeComponent();
        }
    }
}

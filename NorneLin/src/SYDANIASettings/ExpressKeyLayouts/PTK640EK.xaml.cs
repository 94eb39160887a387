using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media.Animation;

namespace NorneLin.SYDANIASettings.ExpressKeyLayouts
{
    /// <summary>
    /// Interaction logic for PTK640EK.xaml
    /// </summary>
    public partial class PTK640EK : UserControl
    {
        private Storyboard myI4Storyboard;

        public PTK640EK()
        {
            this.InitializeComponent();
            // InitializeComponent has already set the scope that holds the XAML names; keep it.
            if (NameScope.GetNameScope(this) == null)
                NameScope.SetNameScope(this, new NameScope());
        }

        public void EKOutAnimation()
        {
            // TryFindResource searches this control, its ancestors and the application resources.
            object rsrc = TryFindResource("EKmoving");
            if(rsrc == null)
            {
                MessageBox.Show("Nooo!!!");
                return;
            }
            ((Storyboard)rsrc).Begin(this);
        }


        private void PenCanvas_SourceUpdated(object sender, DataTransferEventArgs e)
        {

        }
    }
}

using System.Windows.Controls;

namespace BridgeManagement
{
    /// <summary>
    /// Interaction logic for FrmInstructions.xaml
    /// </summary>
    public partial class FrmInstructions : Page
    {
        public FrmInstructions()
        {
            InitializeComponent();
        }
    }
}

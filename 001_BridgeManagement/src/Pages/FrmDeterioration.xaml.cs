using API;
using System.Windows.Controls;

namespace BridgeManagement
{
    /// <summary>
    /// Interaction logic for FrmDeterioration.xaml
    /// </summary>
    public partial class FrmDeterioration : Page
    {
        /// <summary>
        /// Loads the page layout declared in FrmDeterioration.xaml.
        /// </summary>
        public FrmDeterioration(Bridge bridge)
        {
            InitializeComponent();
        }
    }
}

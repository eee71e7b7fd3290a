using System;
using System.Windows;
using System.Windows.Controls;

namespace BridgeManagement
{
    /// <summary>
    /// Interaction logic for Testing.xaml
    /// </summary>
    public partial class Testing : Page
    {
        private TextBox txtNumber;

        public Testing()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            stPanel.Children.Clear();
            for (int i = 0; i < Convert.ToInt32(txtValue.Text); i++)
            {
                txtNumber = new TextBox();
                txtNumber.Name = "txtNumber" + i.ToString();
                txtNumber.Text = "Alex - " + 1.ToString();
                txtNumber.Width = 200;
                stPanel.Children.Add(txtNumber);
            }
        }
    }
}

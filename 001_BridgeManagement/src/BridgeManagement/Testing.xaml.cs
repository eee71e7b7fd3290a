/*
 * Clears the panel and then fills it with as many text boxes as the number typed in txtValue, each
 * named and labelled with its index. Input that is not a number parses to 0, which leaves the
 * panel empty.
 */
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
        /// <summary>
        /// Holds only the most recently created text box. The earlier ones are reachable only
        /// through stPanel.
        /// </summary>
        private TextBox txtNumber;

        public Testing()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            stPanel.Children.Clear();
            int.TryParse(txtValue.Text, out int count);
            for (int i = 0; i < count; i++)
            {
                txtNumber = new TextBox();
                txtNumber.Name = "txtNumber" + i.ToString();
                txtNumber.Text = "Alex - " + i.ToString();
                txtNumber.Width = 200;
                stPanel.Children.Add(txtNumber);
            }
        }
    }
}

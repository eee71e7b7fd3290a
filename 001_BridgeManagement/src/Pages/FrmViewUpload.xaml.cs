/*
 * Window that shows the images for one bridge inspection, adding each picture with a margin and
 * then a dark red separator to pnlImages. The header label combines the bridge name and inspection
 * year passed in.
 */
using BridgeManagement.Core;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace BridgeManagement
{
    /// <summary>
    /// Interaction logic for FrmViewUpload.xaml
    /// </summary>
    public partial class FrmViewUpload : Window
    {
        public FrmViewUpload(List<string> imagesList, string bridgeName, string inspectionYear)
        {     
            
            InitializeComponent();
            lblBridgeName.Content = "Bridge Name: " + bridgeName + " | Inspection Year: " + inspectionYear;

            try
            {
                // A null list or any entry that is not a valid absolute URI throws and ends the
                // loop. Images already added stay on screen, and the catch below shows the
                // message.
                foreach (var item in imagesList)
                {                
                    System.Windows.Controls.Image imgNew = new System.Windows.Controls.Image();
                    imgNew.Margin = new Thickness(20, 20, 20, 20);
                    imgNew.Source = new BitmapImage(new Uri(item));
                    pnlImages.Children.Add(imgNew);
                    //seperator
                    Separator seperator = new Separator();
                    seperator.Background = Brushes.DarkRed;
                    // A separator follows every image, including the last one.
                    pnlImages.Children.Add(seperator);
                }
            }
            catch (Exception ex)
            {
                Messages.Error(ex.Message);
            }
        }
    }
}

/*
 * Lets the user pick an .xlsx workbook and imports its data in the background while a busy
 * indicator covers the page. Once a file is chosen, the user must confirm that Standard Cost data
 * exists. The import then runs through ExportImportDatabase.ImportFileData on a BackgroundWorker,
 * whose completion handler clears the indicator and reports any exception the import threw.
 */
using BridgeManagement.Core;
using BridgeManagement.DAL;
using BridgeManagement.Setttings;
using Microsoft.Win32;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace BridgeManagement
{
    /// <summary>
    /// Interaction logic for FrmImport.xaml
    /// </summary>
    public partial class FrmImport : Page
    {
      

        public FrmImport()
        {
            InitializeComponent();
         
        }

        private void SelectFile_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog openfile = new Microsoft.Win32.OpenFileDialog();
            openfile.DefaultExt = ".xlsx"; // Default file extension  
            openfile.Filter = "(.xlsx)|*.xlsx"; // Filter files by extension   
            // Captured by the DoWork lambda. It holds either the exact text "Success" or the text
            // that is shown as the error.
            string importResult = "";
            if (openfile.ShowDialog() == true)
            {
                MessageBoxResult result = BridgeManagement.Core.Messages.ConfirmYN("Please confirm you have Standard Cost data available for all inspection years, Click Yes to Confirm.");
                // Answering No ends here, before the busy indicator is set or any worker is
                // created.
                if (result == MessageBoxResult.No) return;
                BackgroundWorker worker = new BackgroundWorker();
                busyIndicator.IsBusy = true;
                worker.DoWork += (o, ea) =>
                {
                    importResult = ExportImportDatabase.ImportFileData(openfile.FileName);

                    // Any result other than exactly "Success" is treated as an error message and
                    // shown as is.
                    if (importResult == "Success")
                    {
                        BridgeManagement.Core.Messages.Information("Import completed! Please re-load bridges list.");
                    }
                    else
                    {
                        BridgeManagement.Core.Messages.Error(importResult);
                    }
                };
                worker.RunWorkerCompleted += (o, ea) =>
                {
                    busyIndicator.IsBusy = false;
                    // Error is set only when DoWork threw. Failures returned through importResult
                    // leave it null and have already been shown inside DoWork.
                    if (ea.Error != null)
                        BridgeManagement.Core.Messages.Error("Import failed: " + ea.Error.Message);

                };
                worker.RunWorkerAsync();
            }
            else
            {
                BridgeManagement.Core.Messages.Warning("No file is selected for import");
            }
        }
    }
}

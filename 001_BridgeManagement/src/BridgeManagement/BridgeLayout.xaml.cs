/*
 * Hosts the application in a maximized window whose MainFrame shows one page at a time. Each page
 * is built through Factory<T>.Create(), and the menu mouse-up handlers swap it in. The window
 * starts on the instructions page. Other menu items confirm and then clear all bridge data, export
 * bridges, or log out. Logging out replaces the application's main window with a new login window
 * and then closes this one.
 */
using System.Windows;
using BridgeManagement.Factory;
using BridgeManagement.Logger;
using BridgeManagement.DAL;
using BridgeManagement.General;
using System;

namespace BridgeManagement
{
    /// <summary>
    /// Interaction logic for BridgeLayout.xaml
    /// </summary>
    public partial class BridgeLayout : Window
    {
        private Logger<BridgeList> logger;
        public BridgeLayout()
        {
            InitializeComponent();
            this.logger = new Logger<BridgeList>();
            this.WindowState = WindowState.Maximized;
            this.MainFrame.Content = Factory<FrmInstructions>.Create();
        }

        /// <summary>
        /// Shuts the application down only while this window is still
        /// Application.Current.MainWindow, so closing the window from the title bar ends the
        /// process.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);
            // During logout MainWindow already points to the login window when Close runs, so this
            // test is false and the application keeps running.
            if (Application.Current.MainWindow == this)
                Application.Current.Shutdown();
        }

        private void Bridges_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.MainFrame.Content = Factory<BridgeList>.Create();
        }

        private void StandardCostMenu_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.MainFrame.Content = Factory<StandardCostForm>.Create();
        }

        private void ClearBridgeData_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Deletion runs only on an explicit Yes. Any other answer leaves the data untouched.
            MessageBoxResult messageBoxResult = Core.Messages.ConfirmYN("All bridges data will be permantly deleted. Are you Sure to clear all bridges data?");
            if (messageBoxResult == MessageBoxResult.Yes)
            {
                Setttings.CommonClass.ClearBridgeData();
            }
        }

        private void Menu_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Core.Messages.Information("Work In Progress!!");
        }

        private void Menu_ExportData(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                // A false result means there was nothing to export, so the user gets an
                // information message rather than an error.
                if (ExportImportDatabase.ExportBridges())
                {
                    Core.Messages.Success("Database exported successfully!");
                }
                else
                {
                    Core.Messages.Information("No bridge data available to export");
                }
            }
            catch (Exception ex)
            {
                // Any exception from the export ends here, and the user sees only this generic
                // text without the exception details.
                Core.Messages.Error("Error while exporting database.");
            }
        }

        private void Tabpage_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.MainFrame.Content = Factory<AddBridgeForm>.Create();
        }

        private void Instructions_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.MainFrame.Content = Factory<FrmInstructions>.Create();
        }

        private void MenuButton_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            MessageBoxResult messageBoxResult = Core.Messages.ConfirmYN("Are you sure to log-out? Click 'Yes' to log out, 'No' to cancel");
            if (messageBoxResult == MessageBoxResult.Yes)
            {
                // The new login window must become MainWindow before this.Close(). Otherwise
                // OnClosing would see this window as main and shut the application down.
                Application.Current.MainWindow = Factory<FrmLogin>.Create();
                Application.Current.MainWindow.Show();
                this.Close();
            }
        }

        private void Menu_ImportData(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.MainFrame.Content = Factory<FrmImport>.Create();
        }
    }
}

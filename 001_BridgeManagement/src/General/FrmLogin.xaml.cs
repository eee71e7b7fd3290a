/*
 * Runs the login window, which first checks that both fields are filled. It then registers the
 * entered user when no password file exists, or validates the entry against the stored one through
 * CommonClass. On success it records the mobile number in LANNEZOConfig.LoggedInUser and replaces
 * itself with BridgeLayout as the main window.
 */
using BridgeManagement.Core;
using BridgeManagement.Logger;
using BridgeManagement.Setttings;
using System;
using System.Windows;

namespace BridgeManagement.General
{
    /// <summary>
    /// Interaction logic for FrmLogin.xaml
    /// </summary>
    public partial class FrmLogin : Window
    {
        private Logger<FrmLogin> logger;

        public FrmLogin()
        {
            InitializeComponent();
            logger = new Logger<FrmLogin>();
        }

        private void btnLogin_Click(object sender, RoutedEventArgs e)
        {
            var mobileNumber = txtMobileNumber.Text.Trim();
            // Both values are trimmed, so spaces around a password are neither saved nor checked.
            var password = txtPassword.Password.Trim();
            try
            {
                if (string.IsNullOrEmpty(mobileNumber))
                {
                    txtMobileNumber.Focus();
                    Messages.Error("Please enter mobile number");
                    return;
                }
                if (string.IsNullOrEmpty(password))
                {
                    txtPassword.Focus();
                    Messages.Error("Please enter Password");
                    return;
                }

                if (!CommonClass.IsPasswordFileExist())
                {
                    CommonClass.SaveUserDetails(mobileNumber, password);
                }
                else if (!CommonClass.IsValidUser(mobileNumber, password))
                {
                    Messages.Error("Invalid mobile number or password.");
                    return;
                }

                LANNEZOConfig.LoggedInUser = mobileNumber;
                BridgeLayout layout = new BridgeLayout();
                // The layout becomes the main window and is shown before this window closes, so a
                // window stays open throughout.
                Application.Current.MainWindow = layout;
                layout.Show();
                this.Close();
            }
            catch (Exception ex)
            {
                // Only the exception message is shown and logged, and the window stays open for
                // another try.
                Messages.Error("Error while logging in: " + ex.Message);
                logger.Error(ex.Message);
            }
        }

        private void ForgotPassword_Click(object sender, RoutedEventArgs e)
        {
            new FrmResetPassword().ShowDialog();
        }
    }
}

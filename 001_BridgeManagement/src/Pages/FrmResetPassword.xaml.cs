/*
 * Window that lets a user set a new password for a mobile number. The confirm handler trims the
 * three inputs and checks them with Validation. It accepts the number only when no password file
 * exists yet or CommonClass finds the number already stored. It then saves the pair through
 * CommonClass.SaveUserDetails and closes the window. Any exception from these calls is shown to
 * the user and written to the logger.
 */
using BridgeManagement.Core;
using BridgeManagement.DAL;
using BridgeManagement.Logger;
using BridgeManagement.Setttings;
using System;
using System.Windows;
using System.Windows.Controls;

namespace BridgeManagement
{
    /// <summary>
    /// Interaction logic for FrmResetPassword.xaml
    /// </summary>
    public partial class FrmResetPassword : Window
    {   
        private Logger<FrmResetPassword> logger;
        private UserDAL userDAL = new UserDAL();

        public FrmResetPassword()
        {
            InitializeComponent();
            logger = new Logger<FrmResetPassword>();
        }

        private void btnConfirm_Click(object sender, RoutedEventArgs e)
        {            
            var mobileNumber = txtMobileNumber.Text.Trim();
            // Passwords are trimmed too, so leading or trailing spaces are dropped before the
            // comparison and before saving.
            var password = txtPassword.Password.Trim();
            var confirmPassword = txtConfirmPassword.Password.Trim();

            try
            {
                // Only the stored account's mobile number can be given a new password
                if (Validation(mobileNumber, password, confirmPassword) && (!CommonClass.IsPasswordFileExist() || CommonClass.IsMobileNumberExist(mobileNumber)))
                {                   
                    // When no password file exists yet, any mobile number that passes Validation
                    // reaches this save.
                    CommonClass.SaveUserDetails(mobileNumber, password);
                    Messages.Information("Password reset now try to login");
                    this.Close();
                }
                else
                {
                    // Also reached when Validation fails, after Validation has already shown its
                    // own message.
                    Messages.Error("Mobile number not exist.");
                }
            }
            catch (Exception ex)
            {
                Messages.Error("Error while resetting the password: " + ex.Message);
                logger.Error(ex.Message);
            }         
        }

        /// <summary>
        /// Checks the fields in order and stops at the first problem, focusing the matching box and
        /// showing a single message. Returns true only when all three values are non-empty and the
        /// two passwords match exactly, including case.
        /// </summary>
        private bool Validation(string mobileNumber, string password, string confirmPassword)
        {
            if (string.IsNullOrEmpty(mobileNumber))
            {
                txtMobileNumber.Focus();
                Messages.Error("Please enter mobile number");
                return false;
            }
            else if (string.IsNullOrEmpty(password))
            {
                txtPassword.Focus();
                Messages.Error("Please enter Password");
                return false;
            }
            else if (string.IsNullOrEmpty(confirmPassword))
            {
                txtConfirmPassword.Focus();
                Messages.Error("Please enter confirm Password");
                return false;
            }
            else if (password != confirmPassword)
            {
                // On a mismatch, focus goes to the first password box, not the confirm box.
                txtPassword.Focus();
                Messages.Error("Password and confirm password are not same.");
                return false;
            }
            return true;
        }
    }
}

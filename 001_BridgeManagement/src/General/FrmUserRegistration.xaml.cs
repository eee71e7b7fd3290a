/*
 * Registers this machine and then activates the product. Registration first checks five text
 * boxes. It then builds a RegInfo from them, CommonClass.getUUID and a key from
 * userDAL.GetAccessKey, and writes it to the database. After that it stores it through
 * CommonClass's JSON calls and e-mails the access code. Activation reads that stored JSON back, so
 * registration must have run first. It checks the typed code against the database, marks the
 * record active in the database, the JSON and App.RegInfo, and swaps to the login window.
 */
using BridgeManagement.Core;
using BridgeManagement.DAL;
using BridgeManagement.Logger;
using BridgeManagement.Setttings;
using Newtonsoft.Json;
using System;
using System.Windows;
using System.Windows.Controls;

namespace BridgeManagement.General
{
    /// <summary>
    /// Interaction logic for FrmUserRegistration.xaml
    /// </summary>
    public partial class FrmUserRegistration : Window
    {
        private Logger<FrmUserRegistration> logger;
        private UserDAL userDAL = new UserDAL();

        public FrmUserRegistration()
        {
            InitializeComponent();
            logger = new Logger<FrmUserRegistration>();
        }

        private void btnRegister_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!Validation())
                    return;

                RegInfo regInfo = new RegInfo();
                regInfo.OrganizationName = txtOrganizationName.Text.Trim();
                regInfo.Name = txtName.Text.Trim();
                regInfo.CountryCode = txtCountryCode.Text.Trim();
                regInfo.EmailId = txtEmailId.Text.Trim();
                regInfo.ContactNo = txtContactNo.Text.Trim();
                regInfo.MachineUID = CommonClass.getUUID();
                regInfo.AccessKey = userDAL.GetAccessKey();
                regInfo.CreatedDate = DateTime.Now;

                // A CheckMachineAlreadyExist result of exactly 1 updates the existing record; any
                // other value inserts a new one.
                int result = userDAL.CheckMachineAlreadyExist(regInfo) == 1 ? userDAL.UpdateUser(regInfo) : userDAL.InsertUser(regInfo);
                // A zero or negative row count stops here with no message and nothing stored
                // locally.
                if (result <= 0)
                    return;

                CommonClass.AddRegInfoJson(regInfo);
                CommonClass.UpdateRegInfoJson(regInfo);
                // A failed e-mail still leaves the registration saved; only the message changes.
                if (userDAL.SendActivationEmail(regInfo))
                    Messages.Information("Registration done. The access code has been sent to " + regInfo.EmailId + ", please enter it to activate.");
                else
                    Messages.Warning("Registration done, but the access code could not be e-mailed. Please ask support for your access code.");
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, not its stack trace.
                logger.Error(ex.Message);
                Messages.Error("Error while registering: " + ex.Message);
            }
        }

        private void btnActivate_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // A null result means no registration was stored, so the user is sent back to
                // register.
                RegInfo regInfo = JsonConvert.DeserializeObject<RegInfo>(CommonClass.GetRegInfoJson());
                if (regInfo == null)
                {
                    Messages.Error("Please register first.");
                    return;
                }
                if (string.IsNullOrEmpty(txtAccessKey.Text.Trim()))
                {
                    txtAccessKey.Focus();
                    Messages.Error("Please enter access code");
                    return;
                }

                // The typed code replaces the key saved at registration, and only a
                // ValidateAccessKey result of exactly 1 counts as valid.
                regInfo.AccessKey = txtAccessKey.Text.Trim();
                if (userDAL.ValidateAccessKey(regInfo) != 1)
                {
                    Messages.Error("Invalid access code.");
                    return;
                }

                regInfo.IsActive = true;
                userDAL.UpdateUserActivationTime(regInfo);
                CommonClass.UpdateRegInfoJson(regInfo);
                App.RegInfo = regInfo;
                Messages.Success("GABM is activated, please log in.");

                // MainWindow is moved to the login window before this one closes. Under WPF's
                // OnMainWindowClose shutdown mode, closing the main window would otherwise end the
                // application.
                FrmLogin login = new FrmLogin();
                Application.Current.MainWindow = login;
                login.Show();
                this.Close();
            }
            catch (Exception ex)
            {
                // Unlike registration, a failure here is only logged and the user sees no message.
                logger.Error(ex.Message);
            }
        }

        private bool Validation()
        {
            // Boxes are checked in this order, so the first empty or whitespace-only one gets the
            // focus.
            foreach (TextBox textBox in new[] { txtOrganizationName, txtName, txtCountryCode, txtEmailId, txtContactNo })
            {
                if (string.IsNullOrEmpty(textBox.Text.Trim()))
                {
                    textBox.Focus();
                    Messages.Error("Please fill in all the registration details");
                    return false;
                }
            }
            return true;
        }
    }
}

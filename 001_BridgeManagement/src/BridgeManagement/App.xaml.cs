/*
 * Chooses the first window at application start. The production connection string is copied into
 * shared settings, then a stored registration record is read from JSON. An active record that has
 * an access key and this machine's ID opens the login window. Anything else opens registration,
 * except that a non-matching record with no network only shows a warning.
 */
using BridgeManagement.Core;
using BridgeManagement.DAL;
using BridgeManagement.General;
using BridgeManagement.Setttings;
using Newtonsoft.Json;
using System;
using System.Configuration;
using System.Windows;

namespace BridgeManagement
{
    public partial class App : System.Windows.Application
    {
        public static RegInfo RegInfo;
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            // Runs before any window is created, so the forms created below can already read the
            // connection string.
            loadConfiguration();
            RegInfo = JsonConvert.DeserializeObject<RegInfo>(Setttings.CommonClass.GetRegInfoJson());
            if (RegInfo != null)
            {
                if (RegInfo.MachineUID == CommonClass.getUUID() && RegInfo.AccessKey != null && RegInfo.IsActive == true)
                {
                    FrmLogin iFrm = Factory.Factory<FrmLogin>.Create();
                    System.Windows.Application.Current.MainWindow = iFrm;
                    System.Windows.Application.Current.MainWindow.Show();
                }
                else
                {
                    if (!isConnectedToInternet())
                    {
                        Messages.Warning("You are not connected to internet, Please connect and re-try.");
                        // Returns without showing any window.
                        return;
                    }
                    else
                    {
                        FrmUserRegistration ifrm = new FrmUserRegistration();
                        ifrm.Show();
                    }
                }
            }
            else
            {
                FrmUserRegistration ifrm = new FrmUserRegistration();
                ifrm.Show();
            }
        }
        private void loadConfiguration()
        {
            String ConfigValue = ConfigurationManager.ConnectionStrings["DB_ProdConnection"].ConnectionString;
            Settings.AppSettings.connectionString = ConfigValue;
        }
        private bool isConnectedToInternet()
        {
            // True when any network interface is up; it does not test whether the internet is
            // actually reachable.
            return System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable();
        }
    }
}

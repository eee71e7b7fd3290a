/*
 * Keeps machine registrations in the MySQL table RegInfo and handles their access keys: it
 * generates a key, inserts or updates a registration, checks whether a machine or a
 * machine-and-key pair is on record, stamps the activation time, and emails the key to the
 * registered address. The connection string is read once in the constructor; each database method
 * then opens its own connection through the shared connection, command and reader fields, which
 * every call overwrites. Writes return rows affected or -1 on failure, reads return 1 or 0, and
 * database errors are shown through Messages.Error instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using BridgeManagement.DAL;
using MySql.Data.MySqlClient;
using BridgeManagement.Core;
using MaterialMenu;

namespace BridgeManagement.DAL
{
    public class UserDAL
    {
        #region Variables
        /// <summary>
        /// Assigned afresh by each database method; no method relies on a value left here by
        /// another.
        /// </summary>
        private MySqlConnection MyConn2;
        private MySqlCommand MyCommand2;
        private MySqlDataReader MyReader2;

        private String MyConnection2 = "";
        #endregion

        public UserDAL()
        {
            // The string is copied at construction, so a later change to the setting is not seen
            // by this instance.
            MyConnection2 = getConnectionString();

        }

        #region Usercloud validation
        public string getConnectionString()
        {
            return Settings.AppSettings.connectionString;

        }

        /// <summary>
        /// Builds a 19-character key from a new GUID: the first group is dropped, the second to
        /// fourth groups are kept whole, and four characters taken from position 3 of the last
        /// 12-character group end the key. For example, groups 1b4e28ba, 2fa1, 11d2, 883f,
        /// 0016d3cca427 give 2fa1-11d2-883f-6d3c.
        /// </summary>
        public string GetAccessKey()
        {
            string uniqID =Convert.ToString(Guid.NewGuid());
            string[] StrID = uniqID.Split('-');
            string Key = string.Empty;
            string KeyLast4Char = string.Empty;
            // Starting at index 1 is what drops the first group.
            for (int strIDCount = 1; strIDCount < StrID.Length; strIDCount++)
            {
                // KeyLast4Char is set only on the last pass, so the ternary below appends whole
                // groups until then.
                if (strIDCount == StrID.Length - 1)
                {
                    KeyLast4Char = StrID[strIDCount].Substring(3, 4);
                }
                Key = Key + (string.IsNullOrEmpty(KeyLast4Char)?StrID[strIDCount] : KeyLast4Char) + "-";

            }
            // Removes the hyphen left after the final group.
            return Key.Trim('-');         
        }

        /// <summary>
        /// Adds one RegInfo row with parameterised values and returns the rows affected by the
        /// insert, or -1 after showing the error message when the insert throws.
        /// </summary>
        public int InsertUser(RegInfo regInfo)
        {
            int ReturnValue = 0;
            try
            {
                String sqlQuery = "insert into RegInfo(OrganizationName,Name,EmailId,ContactNo,MachineUID,AccessKey,IsActive,CountryCode) values("
                                  + "@OrganizationName,@Name,@EmailId,@ContactNo,"
                                    + "@MachineUID,@AccessKey,@IsActive,@CountryCode);";


                ReturnValue = ExecuteNonQuery(sqlQuery,
                                  new MySqlParameter("@OrganizationName", regInfo.OrganizationName),
                                  new MySqlParameter("@Name", regInfo.Name),
                                  new MySqlParameter("@EmailId", regInfo.EmailId),
                                  new MySqlParameter("@ContactNo", regInfo.ContactNo),
                                  new MySqlParameter("@MachineUID", regInfo.MachineUID),
                                  new MySqlParameter("@AccessKey", regInfo.AccessKey),
                                  new MySqlParameter("@IsActive", regInfo.IsActive),
                                  new MySqlParameter("@CountryCode", regInfo.CountryCode));
            }
            catch (Exception Error)
            {
                
                ReturnValue = -1;
                BridgeManagement.Core.Messages.Error(Error.Message);
            }
            return ReturnValue;
        }

       

        /// <summary>
        /// Shared by the three write methods: opens a fresh connection for the statement and
        /// returns its affected-row count; exceptions pass to the caller's catch, which turns them
        /// into -1.
        /// </summary>
        private int ExecuteNonQuery(String Query, params MySqlParameter[] parameters)
        {
            MyConn2 = new MySqlConnection(this.MyConnection2);
            MyCommand2 = new MySqlCommand(Query, MyConn2);
            MyCommand2.Parameters.AddRange(parameters);
            MyConn2.Open();
            int iRows = MyCommand2.ExecuteNonQuery();
            MyConn2.Close();
            return iRows;
        }

        /// <summary>
        /// Rewrites the contact details and access key of every row whose MachineUID matches,
        /// leaving IsActive untouched; the SET statement in the same command text runs first so the
        /// update runs with safe-update mode off. A MachineUID with no row changes nothing.
        /// </summary>
        public int UpdateUser(RegInfo regInfo)
        {
            int ReturnValue = 0;
            try
            {
                String sqlQuery = "SET SQL_SAFE_UPDATES = 0;update RegInfo set OrganizationName=@OrganizationName,"
                                    + "Name=@Name,EmailId=@EmailId,ContactNo=@ContactNo,CountryCode=@CountryCode,AccessKey=@AccessKey where MachineUID=@MachineUID ";

                ReturnValue = ExecuteNonQuery(sqlQuery,
                                  new MySqlParameter("@OrganizationName", regInfo.OrganizationName),
                                  new MySqlParameter("@Name", regInfo.Name),
                                  new MySqlParameter("@EmailId", regInfo.EmailId),
                                  new MySqlParameter("@ContactNo", regInfo.ContactNo),
                                  new MySqlParameter("@CountryCode", regInfo.CountryCode),
                                  new MySqlParameter("@AccessKey", regInfo.AccessKey),
                                  new MySqlParameter("@MachineUID", regInfo.MachineUID));
            }
            catch (Exception Error)
            {
                ReturnValue = -1;
                BridgeManagement.Core.Messages.Error(Error.Message);
            }
            return ReturnValue;
        }

        /// <summary>
        /// Sets ActivationDate to the current local time and writes IsActive, but only where both
        /// MachineUID and AccessKey match, so a wrong key changes no row.
        /// </summary>
        public int UpdateUserActivationTime(RegInfo regInfo)
        {
            int ReturnValue = 0;
            try
            {
                // A '/' in a .NET custom format becomes the current culture's date separator, so
                // the Replace turns any '-' back into '/' to fit the '%d/%m/%Y %T' pattern that
                // STR_TO_DATE parses in the query.
                string NowTime = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss").Replace('-', '/');
                String sqlQuery = "SET SQL_SAFE_UPDATES = 0;update RegInfo set ActivationDate=STR_TO_DATE(@NowTime, '%d/%m/%Y %T')," +
                                  "IsActive=@IsActive where MachineUID=@MachineUID and AccessKey=@AccessKey  ";

                ReturnValue = ExecuteNonQuery(sqlQuery,
                                  new MySqlParameter("@NowTime", NowTime),
                                  new MySqlParameter("@IsActive", regInfo.IsActive),
                                  new MySqlParameter("@MachineUID", regInfo.MachineUID),
                                  new MySqlParameter("@AccessKey", regInfo.AccessKey));
            }
            catch (Exception Error)
            {
                ReturnValue = -1;
                BridgeManagement.Core.Messages.Error(Error.Message);
            }
            return ReturnValue;
        }

        /// <summary>
        /// Returns 1 when at least one RegInfo row has both the given MachineUID and AccessKey,
        /// otherwise 0; a database error also yields 0 after the message is shown, so the result
        /// alone cannot tell an error from a missing key.
        /// </summary>
        public int ValidateAccessKey(RegInfo regInfo)
        {
            int ReturnValue = 0;
            try
            {
                String sqlQuery = "select * from RegInfo where MachineUID =@MachineUID and AccessKey= @AccessKey ";
                MyConn2 = new MySqlConnection(this.MyConnection2);
                MyCommand2 = new MySqlCommand(sqlQuery, MyConn2);
                MyCommand2.Parameters.AddWithValue("@MachineUID", regInfo.MachineUID);
                MyCommand2.Parameters.AddWithValue("@AccessKey", regInfo.AccessKey);
                MyConn2.Open();
                MyReader2 = MyCommand2.ExecuteReader();             
                // The loop only records that a row was read; no column values are used.
                while (MyReader2.Read())
                {
                    ReturnValue = 1;
                }
                MyConn2.Close();

            }
            catch (Exception Error)
            {
                BridgeManagement.Core.Messages.Error(Error.Message);
            }
            return ReturnValue;
        }

        /// <summary>
        /// Same check as ValidateAccessKey but on MachineUID alone, returning 1 if the machine has
        /// any registration row and 0 if it has none or the query fails.
        /// </summary>
        public int CheckMachineAlreadyExist(RegInfo regInfo)
        {
            int ReturnValue = 0;
            try
            {
                String sqlQuery = "select * from RegInfo where MachineUID =@MachineUID"; 
                MyConn2 = new MySqlConnection(this.MyConnection2);
                MyCommand2 = new MySqlCommand(sqlQuery, MyConn2);
                MyCommand2.Parameters.AddWithValue("@MachineUID", regInfo.MachineUID);
                MyConn2.Open();
                MyReader2 = MyCommand2.ExecuteReader();            
                while (MyReader2.Read())
                {
                    ReturnValue =1;
                }
                MyConn2.Close();

            }
            catch (Exception Error)
            {
                BridgeManagement.Core.Messages.Error(Error.Message);
            }
            return ReturnValue;
        }

        /// <summary>
        /// Sends the access key in an HTML message to regInfo.EmailId and returns true once Send
        /// completes, or false on any exception, which is swallowed without a message, unlike the
        /// database methods.
        /// </summary>
        public bool SendActivationEmail(RegInfo regInfo)
        {        
             try
            {
                String fromMail = "bdteam@nal.example";
                String emailPwd = "<smtp-app-password>";
                
                using (MailMessage message = new MailMessage())
                {
                    message.From = new MailAddress(fromMail);
                    // A null or malformed EmailId throws here, which ends in the false result.
                    message.To.Add(regInfo.EmailId);
                    message.Subject = "GABM Activation Key";
                    // The recipient's name and access key are concatenated straight into the body
                    // markup.
                    message.Body = "<p>Hello<b> " + regInfo.Name + "</b>,</p>" +
                                   "<p>Greetings from Northfield Analytics Lab[NAL].<br/>" +
                                   "<br/>Thank you for your registration on Global Analytics for Bridge Management[GABM].<br/>" +
                                   "<br/>The access code for usage is as follows :</p> " +
                                   "<h3 style='text-align: center;padding:10px 25px; background-color:#E4D8D6; width:20%'>" + regInfo.AccessKey + "</h3>" +
                                   "<p>Please use the access code to update your application.<br/>" +
                                   "<br/>Reset the username and password before you login to GABM." +
                                   "<br/><br/>When you log in, you will land on Instructions page, download the GABM application User Manual." +
                                   "Read it carefully before you start to work on GABM." +
                                   "<br/><br/>You will enjoy your experience using GABM.Should you have any questions or need further assistance, please do not hesitate to contact us." +
                                   "<br/>This Trial version will be active till Jan 1'st, 2024." +
                                   "<br/><br/>Warm regards," +
                                   "<br/>Research Team @NAL" +
                                   "<br/>support@nal.example" +
                                   "<br/><a href='https://nal.example' target='_blank'>https://nal.example</a>" +
                                   "<br/> </p>";
                    // Makes mail clients render the tags in the body instead of showing them as
                    // text.
                    message.IsBodyHtml = true;

                    // The host comes from the SmtpHost app setting and the port is fixed at 587,
                    // with SSL switched on below.
                    using (var smtp = new SmtpClient(System.Configuration.ConfigurationManager.AppSettings["SmtpHost"], 587))
                    {
                        smtp.EnableSsl = true;
                        // Turning off default credentials lets the explicit sender credentials set
                        // on the next line be used for the login.
                        smtp.UseDefaultCredentials = false;
                        smtp.Credentials = new System.Net.NetworkCredential(fromMail, emailPwd);
                        smtp.Send(message);
                    }
                }
                return true;
            }           
            catch (Exception)
            {
                return false;
            }      
           
        }

        #endregion
    }
}

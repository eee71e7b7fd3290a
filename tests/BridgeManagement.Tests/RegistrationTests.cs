/*
 * Exercises UserDAL against a local MySQL RegInfo table, together with CommonClass's local
 * registration JSON and login file. A registration is inserted, registered again with a new access
 * code, then validated and activated, with the database row read back directly by machine ID. A
 * second test shows that a code other than the stored one neither validates nor activates. A third
 * covers saving, matching and replacing a stored login.
 */
using BridgeManagement.DAL;
using BridgeManagement.Settings;
using BridgeManagement.Setttings;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using System;
using System.IO;
using Xunit;

namespace BridgeManagement.Tests
{
    /// <summary>
    /// Registration, activation and login (FrmUserRegistration, FrmLogin, FrmResetPassword) against the
    /// local RegInfo table that tests/run.sh loads; no activation e-mail is sent.
    /// </summary>
    public class RegistrationTests
    {
        // The DB_ProdConnection of App.config.
        private const string ConnectionString = "Server=127.0.0.1;Port=3306;Database=gabm;Uid=gabm;Pwd=gabm;";

        private readonly UserDAL userDAL;

        public RegistrationTests()
        {
            TestHome.Reset();
            // Points the program's shared connection setting at the same database that Column
            // reads.
            AppSettings.connectionString = ConnectionString;
            userDAL = new UserDAL();
        }

        /// <summary>
        /// The machine ID gets a new GUID suffix each time, so CheckMachineAlreadyExist starts at 0
        /// in every test; the access key comes from GetAccessKey, as in a real registration.
        /// </summary>
        private RegInfo NewRegistration()
        {
            return new RegInfo
            {
                OrganizationName = "Roads Department", Name = "Asha", CountryCode = "+61", EmailId = "asha@roads.example",
                ContactNo = "0400111222", MachineUID = "TEST-" + Guid.NewGuid(), AccessKey = userDAL.GetAccessKey()
            };
        }

        /// <summary>
        /// Reads one column of this machine's row straight from the database, so tests see what the
        /// DAL stored. The column name is built into the SQL text, and only fixed names from this
        /// file are passed. ExecuteScalar gives DBNull.Value for a NULL column.
        /// </summary>
        private static object Column(RegInfo regInfo, string column)
        {
            using (var connection = new MySqlConnection(ConnectionString))
            using (var command = new MySqlCommand($"select {column} from RegInfo where MachineUID = @MachineUID", connection))
            {
                command.Parameters.AddWithValue("@MachineUID", regInfo.MachineUID);
                connection.Open();
                return command.ExecuteScalar();
            }
        }

        [Fact]
        public void RegistrationIsBookedAndActivatedWithItsAccessCode()
        {
            RegInfo regInfo = NewRegistration();
            // 0 before the insert and 1 after it shows that the machine is found by its ID.
            Assert.Equal(0, userDAL.CheckMachineAlreadyExist(regInfo));
            Assert.Equal(1, userDAL.InsertUser(regInfo));
            Assert.Equal(1, userDAL.CheckMachineAlreadyExist(regInfo));
            CommonClass.AddRegInfoJson(regInfo);

            // Registering again on the same machine issues a new access code.
            regInfo.Name = "Asha K";
            regInfo.AccessKey = userDAL.GetAccessKey();
            Assert.Equal(1, userDAL.UpdateUser(regInfo));
            CommonClass.UpdateRegInfoJson(regInfo);
            // Until activation, the local JSON copy records the registration as inactive.
            Assert.False(JsonConvert.DeserializeObject<RegInfo>(CommonClass.GetRegInfoJson()).IsActive);

            // 1 means the key in regInfo matches the one UpdateUser stored.
            Assert.Equal(1, userDAL.ValidateAccessKey(regInfo));
            regInfo.IsActive = true;
            Assert.Equal(1, userDAL.UpdateUserActivationTime(regInfo));
            CommonClass.UpdateRegInfoJson(regInfo);

            Assert.Equal("Asha K", Column(regInfo, "Name"));
            // Convert.ToBoolean accepts the column whether the driver returns it as a bool or as a
            // number.
            Assert.Equal(true, Convert.ToBoolean(Column(regInfo, "IsActive")));
            Assert.NotEqual(DBNull.Value, Column(regInfo, "ActivationDate"));
            RegInfo stored = JsonConvert.DeserializeObject<RegInfo>(CommonClass.GetRegInfoJson());
            Assert.Equal(regInfo.AccessKey, stored.AccessKey);
            Assert.True(stored.IsActive);
        }

        [Fact]
        public void WrongAccessCodeIsRefused()
        {
            RegInfo regInfo = NewRegistration();
            Assert.Equal(1, userDAL.InsertUser(regInfo));

            // A newly issued key that was never stored, so it cannot match the row.
            regInfo.AccessKey = userDAL.GetAccessKey();
            regInfo.IsActive = true;

            Assert.Equal(0, userDAL.ValidateAccessKey(regInfo));
            // Activation is refused as well: no row changes and IsActive stays false in the table.
            Assert.Equal(0, userDAL.UpdateUserActivationTime(regInfo));
            Assert.Equal(false, Convert.ToBoolean(Column(regInfo, "IsActive")));
        }

        [Fact]
        public void StoredLoginIsMatchedAndResetReplacesIt()
        {
            // TestHome.Reset leaves no login file, so this check starts out false.
            Assert.False(CommonClass.IsPasswordFileExist());
            CommonClass.SaveUserDetails("0400111222", "bridge#1");

            Assert.True(CommonClass.IsValidUser("0400111222", "bridge#1"));
            Assert.True(CommonClass.IsMobileNumberExist("0400111222"));
            Assert.False(CommonClass.IsMobileNumberExist("0400999999"));
            Assert.False(CommonClass.IsValidUser("0400111222", "bridge#2"));
            Assert.False(CommonClass.IsValidUser("0400999999", "bridge#1"));
            // The password does not appear as plain text in the login file.
            Assert.DoesNotContain("bridge#1", File.ReadAllText(Path.Combine(CommonClass.basePath, "h7oE7GialMzJpcT8HEtcyg==.txt")));

            // Saving again for the same number replaces the password, so the old one no longer
            // matches.
            CommonClass.SaveUserDetails("0400111222", "bridge#2");
            Assert.False(CommonClass.IsValidUser("0400111222", "bridge#1"));
            Assert.True(CommonClass.IsValidUser("0400111222", "bridge#2"));
        }
    }
}

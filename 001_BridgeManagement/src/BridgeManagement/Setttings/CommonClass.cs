/*
 * Keeps the application's local data in files under a folder in the user profile: login details, a
 * list of bridges with their inspections, yearly standard costs and registration info. Each is
 * serialized with Json.NET and passed through Encryption.Encrypt before writing. Every change
 * reads the whole file, decrypts and deserializes it, edits the objects in memory, then encrypts
 * and writes the whole file back. Helpers also append plain-text error entries, copy inspection
 * images into per-bridge folders, read the machine UUID through WMI, and hand an object from one
 * WPF page to the next through a static field.
 */
using API;
using BridgeManagement.DAL;
using BridgeManagement.Logger;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management;
using System.Windows.Navigation;
using static System.Environment;

namespace BridgeManagement.Setttings
{
    public class CommonClass
    {
        public static string Region = string.Empty;
        /// <summary>
        /// Root folder for every file below and for the "bridges" image tree; it is placed under
        /// the current user's profile folder, so each Windows user has a separate store.
        /// </summary>
        public static string basePath = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile), "BDMzEy6ke8kpNDVgzc+FvQ==");
        private static string passwordFilePath = Path.Combine(basePath, "h7oE7GialMzJpcT8HEtcyg==.txt");
        private static string jsonFilePath = Path.Combine(basePath, "tGeLVLCj4hQ1l6n2Ke2owQ==.json");
        private static string standardCostJsonFilePath = Path.Combine(basePath, "QiLaB4aSr3B8ujXX8GVgeA==.json");

        private static string regInfoJsonFilePath = Path.Combine(basePath, "pboIlHIagTEAadQFvpuPRQ==.json");
        private static Logger<CommonClass> logger = new Logger<CommonClass>();

        /// <summary>
        /// Makes sure the folder exists and creates empty standard-cost and bridge files if they
        /// are absent, so later reads find a file even before anything has been saved.
        /// </summary>
        public CommonClass()
        {
            if (!Directory.Exists(basePath))
                Directory.CreateDirectory(basePath);

            if (!File.Exists(standardCostJsonFilePath))
            {
                FileStream fs = File.Create(standardCostJsonFilePath);
                fs.Close();
                fs.Dispose();
            }

            if (!File.Exists(jsonFilePath))
            {
                FileStream fs = File.Create(jsonFilePath);
                fs.Close();
                fs.Dispose();
            }
        }

        /// <summary>
        /// Appends a plain-text block to ErrorLog.txt in the application's base directory, creating
        /// the file first if needed; for example, 2:05 PM on 3 March 2024 is written as
        /// "03/March/2024 02:05:00 PM" because of the 12-hour "hh" pattern with "tt".
        /// </summary>
        public static void ErrorLog(string ErrMsg, string form, string FnName)
        {
            if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + @"\ErrorLog.txt"))
            {
                FileStream fs = File.Create(AppDomain.CurrentDomain.BaseDirectory + @"\ErrorLog.txt");
                fs.Close();
                fs.Dispose();
            }

            string sLogFormat = NewLine + "Date : " + DateTime.Now.ToString("dd/MMMM/yyyy hh:mm:ss tt") + NewLine +
                "Error Message : " + ErrMsg + NewLine +
                        "In Function : " + FnName + NewLine +
                           "In Form : " + form + NewLine + NewLine;

            File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + @"\ErrorLog.txt", sLogFormat);
        }

        /// <summary>
        /// Stores one login only: mobile number and password are joined with
        /// Encryption.separatorKey, encrypted, and overwrite any earlier content; failures are
        /// logged and rethrown to the caller.
        /// </summary>
        public static void SaveUserDetails(string mobileNo, string password)
        {
            try
            {
                if (!Directory.Exists(basePath))
                    Directory.CreateDirectory(basePath);

                if (!File.Exists(passwordFilePath))
                {
                    FileStream fs = File.Create(passwordFilePath);
                    fs.Close();
                    fs.Dispose();
                }

                File.WriteAllText(passwordFilePath, Encryption.Encrypt(string.Format("{0}{1}{2}", mobileNo, Encryption.separatorKey, password)));

            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Returns the encrypted file content as stored, or an empty string when no login has been
        /// saved; decrypting is left to the caller.
        /// </summary>
        public static string GetUserDetails()
        {
            string data = string.Empty;
            if (File.Exists(passwordFilePath))
            {
                data = File.ReadAllText(passwordFilePath);
            }
            return data;
        }

        /// <summary>
        /// Yields the parts split on separatorKey; for a stored "mobile" + separator + "password"
        /// this gives two elements, mobile first.
        /// </summary>
        private static string[] GetStoredUserDetails()
        {
            return Encryption.Decrypt(GetUserDetails()).Split(new[] { Encryption.separatorKey }, StringSplitOptions.None);
        }

        /// <summary>
        /// Requires exactly two parts, so a stored value whose password itself contains the
        /// separator yields three parts and never matches.
        /// </summary>
        public static bool IsValidUser(string mobileNumber, string password)
        {
            string[] details = GetStoredUserDetails();
            return details.Length == 2 && details[0] == mobileNumber && details[1] == password;
        }

        /// <summary>
        /// Compares only the first part, which holds the mobile number; Split always returns at
        /// least one element, so index 0 is present.
        /// </summary>
        public static bool IsMobileNumberExist(string mobileNumber)
        {
            return GetStoredUserDetails()[0] == mobileNumber;
        }

        public static bool IsPasswordFileExist()
        {
            return File.Exists(passwordFilePath);
        }
        /// <summary>
        /// Adds a bridge to the stored list, or with newInspection set appends only the last
        /// inspection of the given bridge to the stored bridge with the same BridgeId; if no stored
        /// bridge matches, the file is rewritten unchanged.
        /// </summary>
        public static void AddBridgeJson(Bridge bridge, bool newInspection = false)
        {
            if (!Directory.Exists(Path.GetDirectoryName(jsonFilePath)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(jsonFilePath));
            }

            string newBridgeJson = JsonConvert.SerializeObject(bridge, Newtonsoft.Json.Formatting.Indented);

            if (File.Exists(jsonFilePath))
            {
                string json = "";
                // The reader is disposed at the end of this block, before WriteAllText opens the
                // same file for writing; writing inside the block would meet the file still open.
                using (StreamReader sr = new StreamReader(jsonFilePath))
                {
                    var bridgeJson = sr.ReadToEnd();
                    // A file that decrypts to nothing deserializes to null, so an empty list is
                    // used instead and the first bridge can still be added.
                    var bridges = JsonConvert.DeserializeObject<List<Bridge>>(Encryption.Decrypt(bridgeJson)) ?? new List<Bridge>();
                    if (newInspection)
                    {
                        var jsonBridge = bridges.FirstOrDefault(x => x.BridgeId == bridge.BridgeId);
                        if (jsonBridge != null)
                        {
                            // Only the newest inspection is copied across; earlier inspections on
                            // the passed object are assumed to be stored already.
                            jsonBridge.BridgeInspection.Add(bridge.BridgeInspection.Last());
                        }
                    }
                    else
                    {
                        bridges.Add(bridge);
                    }
                    json = JsonConvert.SerializeObject(bridges);
                }

                File.WriteAllText(jsonFilePath, Encryption.Encrypt(json));
            }
            else if (!File.Exists(jsonFilePath))
            {
                FileStream fs = File.Create(jsonFilePath);
                fs.Close();
                fs.Dispose();
                List<Bridge> bridgesList = new List<Bridge>();
                bridgesList.Add(bridge);
                string json = JsonConvert.SerializeObject(bridgesList);

                File.WriteAllText(jsonFilePath, Encryption.Encrypt(json));
            }
        }

        /// <summary>
        /// Loads all bridges, sets the output on the latest inspection of the bridge with
        /// output.BridgeId, and rewrites the whole list; returns false when no bridges are stored,
        /// the bridge is not found or it has no inspections, and also on any exception after
        /// showing an error message.
        /// </summary>
        public static bool SaveBridgeOutput(Output output)
        {
            try
            {
                var bridges = GetBridges();
                if (bridges == null)
                    return false;

                var bridge = bridges.FirstOrDefault(b => b.BridgeId == output.BridgeId);
                if (bridge != null)
                {
                    var latestInspection = GetLatestInspection(bridge);
                    if (latestInspection != null)
                    {
                        latestInspection.Output = output;
                        string json = JsonConvert.SerializeObject(bridges);
                        File.WriteAllText(jsonFilePath, Encryption.Encrypt(json));
                        return true;
                    }
                    return false;
                }

                return false;
            }
            catch (Exception ex)
            {
                Core.Messages.Error("Error while storing output");
                return false;
            }
        }

        /// <summary>
        /// Picks the inspection with the highest ID; for IDs 3, 7 and 5 it returns the one with ID
        /// 7, and for an empty inspection list it returns null.
        /// </summary>
        public static BridgeInspection GetLatestInspection(Bridge bridge)
        {
            var sortedInspections = bridge.BridgeInspection.OrderByDescending(x => x.ID);
            if (sortedInspections != null)
            {
                return sortedInspections.FirstOrDefault();
            }
            return null;
        }

        /// <summary>
        /// Reads the raw file, or an empty string when it does not exist, and returns it decrypted.
        /// </summary>
        public static string GetBridgeJson()
        {
            string bridgesJson = string.Empty;
            if (File.Exists(jsonFilePath))
            {
                bridgesJson = File.ReadAllText(jsonFilePath);
            }
            return Encryption.Decrypt(bridgesJson);
        }

        /// <summary>
        /// Returns null instead of an empty list when there is no stored data, so callers such as
        /// SaveBridgeOutput check for null.
        /// </summary>
        public static List<Bridge> GetBridges()
        {
            var bridgeJson = GetBridgeJson();
            if (string.IsNullOrEmpty(bridgeJson))
            {
                return null;
            }

            var bridges = JsonConvert.DeserializeObject<List<Bridge>>(bridgeJson);
            // Copies each bridge's BridgeId onto all of its inspections after loading, so every
            // inspection refers to its parent whatever value was stored for it.
            foreach (var bridge in bridges)
            {
                bridge.BridgeInspection.ForEach(bi => bi.BridgeId = bridge.BridgeId);
            }
            return bridges;
        }

        public static string GetStandardCostJson()
        {
            string standardCostJson = string.Empty;
            if (File.Exists(standardCostJsonFilePath))
            {
                standardCostJson = File.ReadAllText(standardCostJsonFilePath);
            }
            return Encryption.Decrypt(standardCostJson);
        }

        /// <summary>
        /// Appends a cost entry to the stored list without checking for an existing entry with the
        /// same Id or Year; errors are logged and not rethrown.
        /// </summary>
        public static void AddStandardCostJson(StandardCost standardCost)
        {
            try
            {
                if (!Directory.Exists(Path.GetDirectoryName(standardCostJsonFilePath)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(standardCostJsonFilePath));
                }

                if (File.Exists(standardCostJsonFilePath))
                {
                    string json = "";
                    using (StreamReader sr = new StreamReader(standardCostJsonFilePath))
                    {
                        var data = sr.ReadToEnd();
                        List<StandardCost> costs = JsonConvert.DeserializeObject<List<StandardCost>>(Encryption.Decrypt(data)) ?? new List<StandardCost>();
                        costs.Add(standardCost);
                        json = JsonConvert.SerializeObject(costs);
                    }
                    File.WriteAllText(standardCostJsonFilePath, Encryption.Encrypt(json));
                }
                else if (!File.Exists(standardCostJsonFilePath))
                {
                    FileStream fs = File.Create(standardCostJsonFilePath);
                    fs.Close();
                    fs.Dispose();
                    List<StandardCost> costs = new List<StandardCost>();
                    costs.Add(standardCost);
                    string json = JsonConvert.SerializeObject(costs);

                    File.WriteAllText(standardCostJsonFilePath, Encryption.Encrypt(json));
                }
            }
            catch (Exception ex)
            {
                logger.Error("Error occured while adding standard cost " + ex.Message);
            }
        }

        /// <summary>
        /// Replaces the stored entry whose Id matches by removing it, copying the new values onto
        /// it and adding it again, so the updated entry moves to the end of the list; with entries
        /// for 2021, 2022 and 2023, updating 2021 leaves the order 2022, 2023, 2021.
        /// </summary>
        public static void UpdateStandardCostJson(StandardCost standardCost)
        {
            if (File.Exists(standardCostJsonFilePath))
            {
                string json = "";
                using (StreamReader sr = new StreamReader(standardCostJsonFilePath))
                {
                    var data = sr.ReadToEnd();
                    List<StandardCost> costs = JsonConvert.DeserializeObject<List<StandardCost>>(Encryption.Decrypt(data));
                    // Both lookups use the same predicate and return the same object, so the
                    // instance removed is the one that is edited and added back.
                    var cost = costs.Where(x => x.Id == standardCost.Id).FirstOrDefault();
                    var costToRemove = costs.FirstOrDefault(x => x.Id == standardCost.Id);
                    costs.Remove(costToRemove);

                    cost.Id = standardCost.Id;
                    cost.DepartmentalCost = standardCost.DepartmentalCost;
                    cost.Year = standardCost.Year;
                    cost.AvgSalary = standardCost.AvgSalary;
                    cost.FuelCost = standardCost.FuelCost;
                    cost.PassangerPerVehical = standardCost.PassangerPerVehical;
                    cost.AvgSpeed = standardCost.AvgSpeed;
                    cost.EmmisionPerLtr = standardCost.EmmisionPerLtr;
                    cost.ConsumtionRate = standardCost.ConsumtionRate;

                    costs.Add(cost);
                    json = JsonConvert.SerializeObject(costs);
                }
                File.WriteAllText(standardCostJsonFilePath, Encryption.Encrypt(json));
            }
        }

        /// <summary>
        /// Single throws when no stored entry or more than one entry has the given Id, and in that
        /// case the file is not rewritten.
        /// </summary>
        public static void DeleteStandardCostJson(StandardCost standardCost)
        {
            if (File.Exists(standardCostJsonFilePath))
            {
                string json = "";
                using (StreamReader sr = new StreamReader(standardCostJsonFilePath))
                {
                    var data = sr.ReadToEnd();
                    List<StandardCost> costs = JsonConvert.DeserializeObject<List<StandardCost>>(Encryption.Decrypt(data));
                    var cost = costs.Single(x => x.Id == standardCost.Id);
                    costs.Remove(cost);
                    json = JsonConvert.SerializeObject(costs);
                }

                File.WriteAllText(standardCostJsonFilePath, Encryption.Encrypt(json));
            }
        }

        /// <summary>
        /// Returns the first entry whose Year matches, or null when there is none or no costs have
        /// been stored.
        /// </summary>
        public static StandardCost GetStandardCost(int year)
        {
            var standardCostJson = GetStandardCostJson();
            List<StandardCost> costs = JsonConvert.DeserializeObject<List<StandardCost>>(standardCostJson);

            if (costs != null)
                return costs.FirstOrDefault(x => x.Year == year);

            return null;
        }

        /// <summary>
        /// Copies the selected file into basePath\bridges\&lt;bridgeId&gt;\&lt;inspId&gt; under a
        /// name built from fileId, the current time and the source extension, and returns the new
        /// path; for fileId "12", inspection 4, a ".jpg" source and 3 March 2024 14:05:09, the name
        /// is 12_03032024_140509.jpg.
        /// </summary>
        internal static string SaveImageFileWithRespName(string bridgeId, int inspId, string fileId, string selectedFile)
        {
            var bridgePath = System.IO.Path.Combine(basePath, "bridges", Convert.ToString(bridgeId), Convert.ToString(inspId));

            if (!Directory.Exists(bridgePath))
                Directory.CreateDirectory(bridgePath);

            FileInfo sourceInf = new FileInfo(selectedFile);
            string sourceFileExtension = sourceInf.Extension;
            var targetPath = System.IO.Path.Combine(bridgePath, fileId.ToString() + "_" + DateTime.Now.ToString("ddMMyyyy_HHmmss") + sourceFileExtension);
            System.IO.File.Copy(selectedFile, System.IO.Path.Combine(bridgePath, targetPath));
            return targetPath;
        }

        #region Registration Info

        /// <summary>
        /// The passed record is written only when no registration file exists yet; if the file is
        /// already present, the stored record is read and written back.
        /// </summary>
        public static void AddRegInfoJson(RegInfo reginfo)
        {
            try
            {
                if (!Directory.Exists(Path.GetDirectoryName(regInfoJsonFilePath)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(regInfoJsonFilePath));
                }

                if (File.Exists(regInfoJsonFilePath))
                {
                    string json = "";
                    using (StreamReader sr = new StreamReader(regInfoJsonFilePath))
                    {
                        var data = sr.ReadToEnd();
                        RegInfo regInfo = JsonConvert.DeserializeObject<RegInfo>(Encryption.Decrypt(data));
                        json = JsonConvert.SerializeObject(regInfo);
                    }
                    File.WriteAllText(regInfoJsonFilePath, Encryption.Encrypt(json));
                }
                else if (!File.Exists(regInfoJsonFilePath))
                {
                    FileStream fs = File.Create(regInfoJsonFilePath);
                    fs.Close();
                    fs.Dispose();

                    var serialData = JsonConvert.SerializeObject(reginfo);
                    File.SetAttributes(regInfoJsonFilePath, FileAttributes.Normal);
                    File.WriteAllText(regInfoJsonFilePath, Encryption.Encrypt(serialData));

                }
            }
            catch (Exception ex)
            {
                logger.Error("Error occured while saving Registration information");
            }
        }
        /// <summary>
        /// Deletes the whole registration file; the argument is not used to choose anything.
        /// </summary>
        public static void DeleteRegInfoJson(RegInfo output)
        {
            if (File.Exists(regInfoJsonFilePath))
            {
                File.Delete(regInfoJsonFilePath);
            }
        }
        /// <summary>
        /// Overwrites the stored record's fields with those given and always sets Id to 1, so a
        /// single registration record is kept; nothing happens when the file does not exist.
        /// </summary>
        public static void UpdateRegInfoJson(RegInfo output)
        {
            if (File.Exists(regInfoJsonFilePath))
            {
                string json = "";
                using (StreamReader sr = new StreamReader(regInfoJsonFilePath))
                {
                    var data = sr.ReadToEnd();
                    RegInfo regInfo = JsonConvert.DeserializeObject<RegInfo>(Encryption.Decrypt(data));
                    regInfo.Id = 1;
                    regInfo.Name = output.Name;
                    regInfo.OrganizationName = output.OrganizationName;
                    regInfo.EmailId = output.EmailId;
                    regInfo.ContactNo = output.ContactNo;
                    regInfo.IsActive = output.IsActive;
                    regInfo.MachineUID = output.MachineUID;
                    regInfo.AccessKey = output.AccessKey;

                    json = JsonConvert.SerializeObject(regInfo);
                }

                File.WriteAllText(regInfoJsonFilePath, Encryption.Encrypt(json));
            }
        }

        /// <summary>
        /// Returns the decrypted registration JSON, decrypting an empty string when no file exists.
        /// </summary>
        public static string GetRegInfoJson()
        {
            string regInfoJson = string.Empty;
            if (File.Exists(regInfoJsonFilePath))
            {
                regInfoJson = File.ReadAllText(regInfoJsonFilePath);
            }
            return Encryption.Decrypt(regInfoJson);
        }

        /// <summary>
        /// Queries WMI for Win32_ComputerSystemProduct.UUID; if several objects come back, the last
        /// one's value is kept, and an empty string is returned when there are none.
        /// </summary>
        public static string getUUID()
        {
            string uuID = "";
            ManagementObjectSearcher mos = new ManagementObjectSearcher("SELECT UUID FROM Win32_ComputerSystemProduct");
            ManagementObjectCollection moc = mos.Get();

            foreach (ManagementObject mo in moc)
            {
                uuID = mo["UUID"].ToString();
            }

            return uuID;
        }
        #endregion

        /// <summary>
        /// Removes every stored bridge and inspection at once by deleting the file; the next
        /// AddBridgeJson call creates a new one.
        /// </summary>
        public static void ClearBridgeData()
        {
            if (File.Exists(jsonFilePath))
            {
                File.Delete(jsonFilePath);
            }
        }

    }

    /// <summary>
    /// Extensions that pass an object to the page being navigated to.
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// One slot shared by all NavigationService instances: each Navigate call replaces it, and
        /// it is never cleared after being read.
        /// </summary>
        static Object Data;

        /// <summary>
        /// Stores data before starting navigation, so the target page can fetch it with
        /// GetNavigationData when it loads.
        /// </summary>
        public static void Navigate(this NavigationService navigationService, Uri source, Object data)
        {
            Data = data;
            navigationService.Navigate(source);
        }

        /// <summary>
        /// Returns whatever object the most recent Navigate call stored, even if that call came
        /// from another NavigationService, or null if none has been stored.
        /// </summary>
        public static Object GetNavigationData(this NavigationService service)
        {
            return Data;
        }
    }
}

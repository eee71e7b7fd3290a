/*
 * Adds, edits and deletes standard cost records stored as JSON through CommonClass, and shows them
 * in gridStandardCost. The Save button's caption doubles as the form's mode. With "Save" the click
 * creates a record with the next free id. With "Update" it rewrites the record whose id Edit
 * loaded into the Id box. After every change GetCostData reloads the whole list from JSON and
 * resets the form to add mode. Keystroke handlers limit the inputs to digits or a single decimal
 * number.
 */
using API;
using BridgeManagement.Logger;
using BridgeManagement.Setttings;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Text.RegularExpressions;
using BridgeManagement.Core;

namespace BridgeManagement
{
    /// <summary>
    /// Interaction logic for StandardCostForm.xaml
    /// </summary>
    public partial class StandardCostForm : Page
    {
        private Logger<StandardCostForm> logger;
        public StandardCostForm()
        {
            InitializeComponent();
            this.logger = new Logger<StandardCostForm>();
            GetCostData();
        }

        private void Save_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                StandardCost standardCost = new StandardCost();
                // Only one branch runs per click, because the Save branch leaves the caption at
                // "Save" until GetCostData and Clear reset it.
                if (Save.Content.Equals("Save"))
                {
                    var results = JsonConvert.DeserializeObject<List<StandardCost>>(CommonClass.GetStandardCostJson());
                    // The new id is one more than the current maximum. No list or an empty list
                    // gives 1, and existing ids 1, 4 and 2 give 5. Ids freed by deletes are not
                    // reused.
                    if (results == null)
                        standardCost.Id = 1;
                    else
                        standardCost.Id = results.Count == 0 ? 1 : results.Max(x => x.Id) + 1;
                    // Empty or non-numeric text makes Convert throw a FormatException. Every
                    // conversion runs before AddStandardCostJson, so a bad field saves nothing,
                    // and the catch below reports the error.
                    standardCost.Year = Convert.ToInt32(Year.Text);
                    standardCost.DepartmentalCost = Convert.ToInt32(DepartmentalCost.Text);
                    standardCost.AvgSalary = Convert.ToDecimal(AvgSalary.Text);
                    standardCost.FuelCost = Convert.ToDecimal(FuelCost.Text);
                    standardCost.PassangerPerVehical = Convert.ToDecimal(PassangerPerVehical.Text);
                    standardCost.AvgSpeed = Convert.ToInt32(AvgSpeed.Text);
                    standardCost.EmmisionPerLtr = Convert.ToInt32(EmmisionPerLtr.Text);
                    standardCost.ConsumtionRate = Convert.ToInt32(ConsumtionRate.Text);
                    CommonClass.AddStandardCostJson(standardCost);
                    Messages.Information("Standard Cost Added!!");
                }
                if (Save.Content.Equals("Update"))
                {
                    // The id comes from the Id box that Edit_Click filled. That id is what
                    // identifies the record to UpdateStandardCostJson.
                    standardCost.Id = Convert.ToInt32(Id.Text);
                    standardCost.Year = Convert.ToInt32(Year.Text);
                    standardCost.DepartmentalCost = Convert.ToInt32(DepartmentalCost.Text);
                    standardCost.AvgSalary = Convert.ToDecimal(AvgSalary.Text);
                    standardCost.FuelCost = Convert.ToDecimal(FuelCost.Text);
                    standardCost.PassangerPerVehical = Convert.ToDecimal(PassangerPerVehical.Text);
                    standardCost.AvgSpeed = Convert.ToInt32(AvgSpeed.Text);
                    standardCost.EmmisionPerLtr = Convert.ToInt32(EmmisionPerLtr.Text);
                    standardCost.ConsumtionRate = Convert.ToInt32(ConsumtionRate.Text);
                    CommonClass.UpdateStandardCostJson(standardCost);
                    Messages.Information("Standard Cost Updated!!");
                }
                // Reloads the grid after either branch and switches the form back to add mode.
                GetCostData();
            }
            catch (Exception ex)
            {
                Messages.Error("Error while saving standard cost: " + ex.Message);
                logger.Error(ex.Message);
            }
        }
        public void GetCostData()
        {
            var currentCost = JsonConvert.DeserializeObject<List<StandardCost>>(CommonClass.GetStandardCostJson());
            gridStandardCost.ItemsSource = currentCost;
            Save.Content = "Save";
            Clear();
        }
        private void Edit_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // With no row selected, currentCost is null and the next line throws. The
                // exception is only logged, so the user sees nothing happen.
                var currentCost = gridStandardCost.SelectedItem as StandardCost;
                Id.Text = Convert.ToString(currentCost.Id);
                Year.Text = Convert.ToString(currentCost.Year);
                DepartmentalCost.Text = Convert.ToString(currentCost.DepartmentalCost);
                AvgSalary.Text = Convert.ToString(currentCost.AvgSalary);
                FuelCost.Text = Convert.ToString(currentCost.FuelCost);
                PassangerPerVehical.Text = Convert.ToString(currentCost.PassangerPerVehical);
                AvgSpeed.Text = Convert.ToString(currentCost.AvgSpeed);
                EmmisionPerLtr.Text = Convert.ToString(currentCost.EmmisionPerLtr);
                ConsumtionRate.Text = Convert.ToString(currentCost.ConsumtionRate);
                // Switches Save_Click to the update branch for the next click.
                Save.Content = "Update";
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }
        }

        private void Delete_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var currentCost = gridStandardCost.SelectedItem as StandardCost;
                // The record is deleted only on Yes, and only then is the grid reloaded.
                MessageBoxResult messageBoxResult = MessageBox.Show("Are you sure want to delete?", "Delete Confirmation", System.Windows.MessageBoxButton.YesNo);
                if (messageBoxResult == MessageBoxResult.Yes)
                {
                    CommonClass.DeleteStandardCostJson(currentCost);
                    Messages.Information("Standard Cost Deleted!!");
                    GetCostData();
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }
        }
        /// <summary>
        /// Empties every input and restores add mode, so a later Save creates a new record rather
        /// than updating the last edited one.
        /// </summary>
        public void Clear()
        {
            Id.Text = string.Empty;
            Year.Text = string.Empty;
            DepartmentalCost.Text = string.Empty;
            AvgSalary.Text = string.Empty;
            FuelCost.Text = string.Empty;
            PassangerPerVehical.Text = string.Empty;
            AvgSpeed.Text = string.Empty;
            EmmisionPerLtr.Text = string.Empty;
            ConsumtionRate.Text = string.Empty;
            Save.Content = "Save";
        }

        private void NumberValidationTextBox(object sender, TextCompositionEventArgs e)
        {
            // Setting Handled to true cancels the typed text, so any input that contains a
            // non-digit character is rejected.
            Regex regex = new Regex("[^0-9]+");
            e.Handled = regex.IsMatch(e.Text);
        }

        private void DecimalNumberValidationTextBox(object sender, TextCompositionEventArgs e)
        {
            // Tests the text as it would read after the typed characters are inserted at the
            // caret. Typing "." into "12" gives "12." and is allowed. Typing "." into "1.2" gives
            // "1.2." and is blocked.
            Regex regex = new Regex(@"^[.][0-9]+$|^[0-9]*[.]{0,1}[0-9]*$");
            e.Handled = !regex.IsMatch((sender as TextBox).Text.Insert((sender as TextBox).SelectionStart, e.Text));
        }

    }
}

/*
 * Shows each bridge's latest inspection result in a grid, lets the user filter by inspection year,
 * and sends row actions to the output, history and decision pages. The constructor loads the grid
 * and then fills the year dropdown, and choosing a year reloads the grid through GetBridgesData.
 * Two lists are kept: the full set of bridges and the filtered set that feeds the grid. The row
 * handlers look bridges up by id in the filtered set, so that set must always match what the grid
 * shows.
 */
using API;
using BridgeManagement.Core;
using BridgeManagement.Logger;
using BridgeManagement.Setttings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace BridgeManagement
{
    public partial class BridgeList : Page
    {
        /// <summary>
        /// Bridges currently shown in the grid; the Output, History and Decision handlers search
        /// this list, so a bridge filtered out here cannot be opened.
        /// </summary>
        private List<Bridge> bridgesData;
        /// <summary>
        /// Full result of CommonClass.GetBridges, reloaded on every GetBridgesData call; the add
        /// button checks its count.
        /// </summary>
        private List<Bridge> bridges;
        private Logger<BridgeList> logger;

        public BridgeList()
        {
            InitializeComponent();
            logger = new Logger<BridgeList>();
            GetBridgesData();
            FillCreatedYearsDropdown();
        }

        private void btnAddNewBridge_Click(object sender, RoutedEventArgs e)
        {
            // Adding is allowed only when no list was loaded or fewer than two bridges exist; with
            // two or more bridges the warning is shown instead.
            if (bridges == null || bridges.Count < 2)
            {
                NavigationService navigationService = NavigationService.GetNavigationService(this);
                navigationService.Navigate(new Uri("AddBridgeForm.xaml", UriKind.RelativeOrAbsolute));
            }
            else
            {
                Messages.Warning("You reached maximum bridge count. Please contact UBMS.");
            }
        }

        /// <summary>
        /// A year of 0 means no filter. When GetBridges returns null, the method returns early and
        /// the grid keeps its previous ItemsSource while bridgesData is left empty.
        /// </summary>
        public void GetBridgesData(int year = 0)
        {
            bridgesData = new List<Bridge>();
            bridges = CommonClass.GetBridges();
            if (bridges == null) return;

            List<Output> outputs = new List<Output>();
            if (year != 0)
            {
                // A bridge matches if any of its inspections falls in the year, but the grid still
                // shows that bridge's latest inspection, which may be from another year.
                List<string> filteredInspetions = bridges.SelectMany(b => b.BridgeInspection)
                    .Where(x => x.InspectionDate.Year == year).Select(x => x.BridgeId).ToList();

                bridgesData = bridges.Where(b => filteredInspetions.Contains(b.BridgeId)).ToList();
            }
            else
                bridgesData.AddRange(bridges);

            foreach (var bridge in bridgesData)
            {
                var latestInspection = CommonClass.GetLatestInspection(bridge);
                // Bridges with no latest inspection get no row.
                if (latestInspection != null)
                {
                    var output = latestInspection.Output;
                    // Only calendar dates are compared, so the time of day is ignored; 301 days
                    // gives "Inspection Due", while exactly 300 gives an empty alert.
                    var condtionAssesmentInspectionDaysDifference = (DateTime.Now.Date - latestInspection.InspectionDate.Date).TotalDays;
                    outputs.Add(new Output
                    {
                        BridgeId = output.BridgeId,
                        BridgeName = output.BridgeName,
                        CauseOfDistress = output.CauseOfDistress,
                        Alert = condtionAssesmentInspectionDaysDifference > 300 ? "Inspection Due" : "",
                        BridgeDecision = output.BridgeDecision
                    });
                }
            }

            // Rows are ordered by BridgeId as strings, so "10" sorts before "9".
            if (outputs != null)
                bridgesGrid.ItemsSource = outputs.OrderBy(x => x.BridgeId);
        }

        private void FillCreatedYearsDropdown()
        {
            // Reads bridges again rather than using the field, so the dropdown reflects all
            // bridges whatever filter is active.
            List<Bridge> bridges = CommonClass.GetBridges();
            List<Lookup> years = CommonFunctions.GetYears(bridges);
            cbCreatedYear.DataContext = years;
            cbCreatedYear.DisplayMemberPath = "Name";
            // The lookup Id becomes SelectedValue, which the selection handler casts to int and
            // passes as the filter year.
            cbCreatedYear.SelectedValuePath = "Id";
        }

        private void Output_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // With no row selected outputData is null; the resulting exception is only logged,
                // and the user sees nothing.
                var outputData = bridgesGrid.SelectedItem as Output;
                var bridgeInspection = GetLatestBridgeInspection(outputData.BridgeId);
                if (bridgeInspection != null)
                {
                    NavigationService navigationService = NavigationService.GetNavigationService(this);
                    navigationService.Navigate(new FrmOutputScreen(bridgeInspection.Output));
                }
                else
                {
                    Messages.Error("Invalid inspection Level");
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }
        }

        private BridgeInspection GetLatestBridgeInspection(string bridgeId)
        {
            // Returns null when the id is not in the filtered set, and that null is passed on to
            // GetLatestInspection.
            Bridge bridge = bridgesData.FirstOrDefault(x => x.BridgeId.Equals(bridgeId));
            return CommonClass.GetLatestInspection(bridge);
        }

        private void History_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var outputData = bridgesGrid.SelectedItem as Output;

                var currentBridge = bridgesData.FirstOrDefault(x => x.BridgeId == outputData.BridgeId);
                if (currentBridge != null)
                {
                    NavigationService navigationService = NavigationService.GetNavigationService(this);
                    navigationService.Navigate(new History(currentBridge));
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }
        }


        private void cbCreatedYear_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // A null or non-int SelectedValue throws on unboxing; the error is logged and the
                // grid stays unchanged.
                int year = (int)cbCreatedYear.SelectedValue;
                GetBridgesData(year);
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }
        }

        private void btnPreSHMRanking_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                NavigationService navigationService = NavigationService.GetNavigationService(this);
                navigationService.Navigate(new Uri("PreSHMRanking.xaml", UriKind.RelativeOrAbsolute));
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }
        }

        private void btnPostSHMRanking_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                NavigationService navigationService = NavigationService.GetNavigationService(this);
                navigationService.Navigate(new Uri("PostSHMRanking.xaml", UriKind.RelativeOrAbsolute));
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }
        }

        private void Decision_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var outputData = bridgesGrid.SelectedItem as Output;
                var bridgeInspection = GetLatestBridgeInspection(outputData.BridgeId);
                if (bridgeInspection != null)
                {
                    NavigationService navigationService = NavigationService.GetNavigationService(this);
                    // Unlike Output_Click, this passes the whole inspection rather than only its
                    // Output, and shows no message when none is found.
                    navigationService.Navigate(new FrmDecisionMaking(bridgeInspection));
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }
        }
    }
}

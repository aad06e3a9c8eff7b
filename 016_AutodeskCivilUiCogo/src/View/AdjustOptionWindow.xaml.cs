/*
 * Code-behind for the adjustment options dialog, whose DataContext must be an
 * AdjustOptionViewModel and whose Owner must be a BalanceWindow. Apply saves the view model's
 * settings and asks the owner to refresh from them; OK does the same after hiding the dialog, then
 * closes it. Closing without a true DialogResult reloads the stored settings, discarding unapplied
 * edits.
 */
using System;
using System.Windows;
using Autodesk.Civil.UiCogo.Properties;
using Autodesk.Civil.UiCogo.ViewModel;
using Autodesk.AutoCAD.ApplicationServices;
using System.ComponentModel;
using Autodesk.AutoCAD.ApplicationServices.Core;

namespace Autodesk.Civil.UiCogo.View
{ 
    using Settings = Autodesk.Civil.UiCogo.Properties.Settings;
    /// <summary>
    /// Interaction logic for AdjustOptionWindow.xaml
    /// </summary>
    public partial class AdjustOptionWindow : Window
    {
        /// <summary>
        /// Passed by ref to the owner on each Apply, so the owner may replace it before the next
        /// call.
        /// </summary>
        private string _oldSelectedRuleName;

        public AdjustOptionWindow(string oldSelectedRuleName)
        {
            _oldSelectedRuleName = oldSelectedRuleName;
            InitializeComponent();
            Closing += new CancelEventHandler(AdjustOptionWindow_Closing);
        }

        private void AdjustOptionWindow_Closing(object sender, CancelEventArgs e)
        {
            // Cancel or the window's close button leaves DialogResult false or null; reloading
            // resets the view model to the stored settings.
            if(DialogResult != true)
            {
                AdjustOptionViewModel viewModel = (AdjustOptionViewModel)DataContext;
                viewModel.LoadAdjustOptionSettings();
            }
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Hide();
            ApplyButton_Click(sender, e);
            this.Close();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            this.Close();
        }

        private void ApplyButton_Click(object sender, RoutedEventArgs e)
        {
            // AtPI and ExtendToPI are read before the save so the owner receives their earlier
            // values.
            bool prevAtPI = Settings.Default.AtPI;
            bool prevExtendToPI = Settings.Default.ExtendToPI;

            AdjustOptionViewModel viewModel = (AdjustOptionViewModel)DataContext;
            viewModel.SaveAdjustOptionSettings();

            BalanceWindow balanceWindow = (BalanceWindow)Owner;
            balanceWindow.UpdateFromSettings(prevAtPI, prevExtendToPI, ref _oldSelectedRuleName);
        }

        private void HelpButton_Click(System.Object sender, System.Windows.RoutedEventArgs e)
        {
            Autodesk.AutoCAD.ApplicationServices.Application.InvokeHelp(null, "IDH_AECC_COGO_TRAVERSE_ADJUSTMENT_SETTINGS_DLG");
        }    
    }
}

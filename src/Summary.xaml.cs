/*
 * SummaryWindow builds a printable report from the state of a MainWindow held in frm1. When the
 * window loads, it copies text, labels and verdict colours from that window's controls into its
 * own, turning combo-box selection indices into readable text. It then shows a print dialog,
 * prints summaryGrid and closes itself. The print and save buttons let the user print the grid
 * again or write it to an XPS file through Export. frm1 must be assigned before the window is
 * shown, because Window_Loaded reads from it without a null check.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Xps.Packaging;
using System.Windows.Xps;
using System.IO;
using System.IO.Packaging;

namespace TIAR1
{
    /// <summary>
    /// Interaction logic for SummaryWindow.xaml
    /// </summary>
    public partial class SummaryWindow : Window
    {
       /// <summary>
       /// Source window for every value shown here, assigned by the caller after construction and
       /// before the Loaded event fires.
       /// </summary>
       public MainWindow frm1;
       

        public SummaryWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills every summary control from frm1 and then starts printing. Because this runs on
        /// load, the grid is fully populated before the print dialog appears.
        /// </summary>
        private void Window_Loaded(object sender, System.EventArgs e)
        {

            string cheeseSt = "";
            string spec = "";
            string milkTyp = "";
            string salmonella = "";
            string listeria = "";
            string noHold = "";
            string testFailed = "";


            // SelectedIndex is -1 when nothing is chosen, so both no selection and any index above
            // 8 show "No equivalent style".
            switch (frm1.cheeseSelect.SelectedIndex)
            {
                case 0:
                    cheeseSt = "Hard Grating (Very Hard)";
                    break;
                case 1:
                    cheeseSt = "Cheddar (Hard)";
                    break;
                case 2:
                    cheeseSt = "Semi-hard";
                    break;
                case 3:
                    cheeseSt = "Internal Mould Ripened";
                    break;
                case 4:
                    cheeseSt = "Soft, surface ripened";
                    break;
                case 5:
                    cheeseSt = "Brined";
                    break;
                case 6:
                    cheeseSt = "Mascarpone";
                    break;
                case 7:
                    cheeseSt = "Chevre(goats)";
                    break;
                case 8:
                    cheeseSt = "Cottage/fresh";
                    break;
                default:
                    cheeseSt = "No equivalent style";
                    break;
            }

            // The default branch covers index 4 and also -1, so a confidence box with no selection
            // reports "Nearly all (~99.9%)" rather than an empty value.
            switch (frm1.finalConfidence.SelectedIndex)
            {
                case 0:
                    spec = "About half of the cheeses";
                    break;
                case 1:
                    spec = "The majority (~75%) of the cheeses";
                    break;
                case 2:
                    spec = "9 out of 10 (~90%) of the cheeses";
                    break;
                case 3:
                    spec = "Most (~99%) of cheeses";
                    break;
                default:
                    spec = "Nearly all (~99.9%) of cheeses";
                    break;
            }

            // spec is written to cheeseParameterLevel here, before the maturation switch below
            // reuses the same variable. Moving this assignment after that switch would show the
            // maturation text in both labels.
            cheeseStyle.Content = cheeseSt;
            cheeseParameterLevel.Content = spec;
            cheesePh.Content = frm1.finalMeasuredpH.Text;
            cheeseWaterActivity.Content = frm1.finalMeasuredWaterActivity.Text;
            cheeseMoistureContent.Content = frm1.measuredWater.Text;
            cheeseSaltContent.Content = frm1.measuredSalt.Text;
            cheeseLacticAcidMm.Content = frm1.finalMeasuredLacticMM.Text;
            cheeseLacticAcidWw.Content = frm1.finalMeasuredLacticAcidWW.Text;

            // Milk type and the yes/no boxes below map -1 or any unlisted index to an empty
            // string, so unanswered questions print as blank.
            switch (frm1.milkTypeSelection.SelectedIndex) {
                case 0:
                    milkTyp = "Cow";
                    break;
                case 1:
                    milkTyp = "Buffalo";
                    break;
                case 2:
                    milkTyp = "Sheep";
                    break;
                case 3:
                    milkTyp = "Goat";
                    break;
                case 4:
                    milkTyp = "Other";
                    break;
                default:
                    milkTyp = "";
                    break;
            }

            milkType.Content = milkTyp;
            milkBMCC.Content = frm1.milkBMCC.Text;
            milkTPC.Content = frm1.milkTPC.Text;
            milkEcoli.Content = frm1.milkEColi.Text;
            milkSaureus.Content = frm1.milkSAureus.Text;


            switch (frm1.milkSalmonella.SelectedIndex){
                    case 0:
                    salmonella = "No";
                    break;
                case 1:
                    salmonella = "Yes";
                    break;
                default:
                    salmonella = "";
                    break;
            }

            milkSalmonella.Content = salmonella;

            // The listeria, no-hold and test-failed strings are only computed here and are written
            // to their labels together after the last switch.
            switch (frm1.milkListeria.SelectedIndex)
            {
                case 0:
                    listeria = "No";
                    break;
                case 1:
                    listeria = "Yes";
                    break;
                default:
                    listeria = "";
                    break;
            }

            switch (frm1.milkNoHold.SelectedIndex)
            {
                case 0:
                    noHold = "No";
                    break;
                case 1:
                    noHold = "Yes";
                    break;
                default:
                    noHold = "";
                    break;
            }

            switch (frm1.milkTestFailed.SelectedIndex)
            {
                case 0:
                    testFailed = "No";
                    break;
                case 1:
                    testFailed = "Yes";
                    break;
                default:
                    testFailed = "";
                    break;
            }

            milkListeria.Content = listeria;
            milkTestFailed.Content = testFailed;
            milkNoHold.Content = noHold;
            milkTempTwoHours.Content = frm1.milkTempTwoHours.Text;
            milkTempHold.Content = frm1.milkTempHold.Text;
            milkTimeHold.Content = frm1.milkTimeHold.Text;
            milkAvgTempTransport.Content = frm1.avgTransportTemp.Text;
            milkMaxTempTransport.Content = frm1.maxTransportTemp.Text;
            milkTimeTransport.Content = frm1.elapseTransportTime.Text;
            milkInitTempTemper.Content = frm1.initTemp.Text;
            milkFinalTempTemper.Content = frm1.finalTemp.Text;
            milkTimeTemper.Content = frm1.riseTime.Text;
            milkHoldTimeTemper.Content = frm1.holdTime.Text;
            curdTemp.Content = frm1.curdTemperature.Text;
            curdTime.Content = frm1.curdMouldTime.Text;
            curdTempCook.Content = frm1.curdCookTemperature.Text;
            curdTimeCook.Content = frm1.curdCookTime.Text;
            cheeseTempMaturation.Content = frm1.maturationTemperature.Text;
            cheeseTimeMaturation.Content = frm1.maturationTime.Text;

            // The same index range as finalConfidence, but the labels describe maturation speed.
            // Here too, no selection falls to the default "Extremely slow (99.9%)".
            switch (frm1.maturationConfidence.SelectedIndex)
            {
                case 0:
                    spec = "Average";
                    break;
                case 1:
                    spec = "Slower (75%)";
                    break;
                case 2:
                    spec = "Slow (90%)";
                    break;
                case 3:
                    spec = "Very Slow (99%)";
                    break;
                default:
                    spec = "Extremely slow (99.9%)";
                    break;
            }
            cheeseLevelMaturation.Content = spec;
            
            milkHoldListeria.Text = frm1.milkHoldListeria.Text;
            milkHoldEColi.Text = frm1.milkHoldEColi.Text;
            milkHoldSAureus.Text = frm1.milkHoldSAureus.Text;
            transportListeria.Text = frm1.transportListeria.Text;
            transportEColi.Text = frm1.transportEColi.Text;
            transportSAureus.Text = frm1.transportSAureus.Text;
            temperListeria.Text = frm1.temperListeria.Text;
            temperEColi.Text = frm1.temperEColi.Text;
            temperSAureus.Text = frm1.temperSAureus.Text;
            curdFormListeria.Text = frm1.curdFormListeria.Text;
            curdFormEColi.Text = frm1.curdFormEColi.Text;
            curdFormSAureus.Text = frm1.curdFormSAureus.Text;
            curdCookListeria.Text = frm1.curdCookListeria.Text;
            curdCookEColi.Text = frm1.curdCookEColi.Text;
            curdCookSAureus.Text = frm1.curdCookSAureus.Text;

            // Both Content and Background are carried over, so each verdict keeps the colour set
            // on the main window and the printed colour matches what the user saw there.
            milkQualityFinal.Content = frm1.milkQualityFinal.Content;
            milkQualityFinal.Background = frm1.milkQualityFinal.Background;
            milkHandlingFinal.Content = frm1.milkHandlingFinal.Content;
            milkHandlingFinal.Background = frm1.milkHandlingFinal.Background;
            milkTransportFinal.Content = frm1.milkTransportFinal.Content;
            milkTransportFinal.Background = frm1.milkTransportFinal.Background;
            finalPreventGrowth.Content = frm1.finalPreventGrowth.Content;
            finalPreventGrowth.Background = frm1.finalPreventGrowth.Background;
            pathogenDieoff.Content = frm1.pathogenDieoff.Content;
            pathogenDieoff.Background = frm1.pathogenDieoff.Background;
            isCheeseSafe.Content = frm1.isCheeseSafe.Content;
            isCheeseSafe.Background = frm1.isCheeseSafe.Background;
            finalListeria.Text = frm1.finalListeria.Text;
            finalEColi.Text = frm1.finalEColi.Text;
            finalSAureus.Text = frm1.finalSAureus.Text;
            finalInactivationListeria.Text = frm1.finalInactivationListeria.Text;
            finalInactivationEColi.Text = frm1.finalInactivationEColi.Text;
            finalInactivationSAureus.Text = frm1.finalInactivationSAureus.Text;
   
            revSoftware.Content = frm1.softwareVersionLabel.Content;

            // If the user cancels the dialog, the method returns before Close, and the window
            // stays open with the filled summary and its print and save buttons.
            PrintDialog dialog = new PrintDialog();

            if (dialog.ShowDialog() != true)
                return;

            // The grid is measured against the printer's printable area before PrintVisual. In one
            // example, a printable area of 816 by 1056 device-independent units gives the grid
            // that much space for its layout. The window is closed only after printing has been
            // sent.
            summaryGrid.Measure(new System.Windows.Size(dialog.PrintableAreaWidth, dialog.PrintableAreaHeight));
            dialog.PrintVisual(summaryGrid, "A WPF printing");
            this.Close();
        }

          
              
        /// <summary>
        /// Writes a FrameworkElement to an XPS file at the local path of the given Uri. A null path
        /// does nothing. The element's layout transform is cleared during the write and put back
        /// afterwards, so the saved page has no scaling or rotation.
        /// </summary>
        public void Export(Uri path, FrameworkElement surface)
        {
            if (path == null)
                return;

            // Save current canvas transform
            Transform transform = surface.LayoutTransform;

            // reset current transform (in case it is scaled or rotated)
            surface.LayoutTransform = null;

            // Get the size of canvas
            Size size = new Size(surface.Width, surface.Height);

            // Measure and arrange the surface
            // VERY IMPORTANT
            surface.Measure(size);
            // The size comes from the element's Width and Height properties, not its current
            // on-screen size, and the element is laid out at the origin of that size before being
            // written.
            surface.Arrange(new Rect(size));

            // Create a package for the xps file

            Package package = Package.Open(path.LocalPath, FileMode.Create);

            // Create an xps document
            XpsDocument doc = new XpsDocument(package);

            // Create an IDocumentWriter and use it to save the XPS document
            XpsDocumentWriter writer = XpsDocument.CreateXpsDocumentWriter(doc);
            // FileMode.Create replaces any existing file with that name. If opening or writing
            // throws, the Close calls and the transform restore below are skipped.
            writer.Write(surface);

            // The XPS document is closed before its underlying package, which finishes writing its
            // parts into the package first.
            doc.Close();
            package.Close();

            // Restore previously saved layout
            surface.LayoutTransform = transform;
        }

        /// <summary>
        /// Prints the already filled grid again, the same way as on load, but leaves the window
        /// open afterwards.
        /// </summary>
        private void PrintButton_Click(object sender, RoutedEventArgs e)
        {
            PrintDialog dialog = new PrintDialog();

            if (dialog.ShowDialog() != true)
                return;

            // The grid is measured to the chosen printer's printable area, so a printer with a
            // different page size lays the grid out again before it prints.
            this.summaryGrid.Measure(new System.Windows.Size(dialog.PrintableAreaWidth, dialog.PrintableAreaHeight));
            dialog.PrintVisual(this.summaryGrid, "A WPF printing");

        }

        /// <summary>
        /// Saves the grid as an XPS file. A cancelled dialog passes null, so Export does nothing.
        /// </summary>
        private void SaveButton_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.SaveFileDialog dialog = new Microsoft.Win32.SaveFileDialog();
            // The filter lists only .xps files and suggests that extension. The user can still
            // type another name.
            dialog.Filter = "XPS document (*.xps)|*.xps";

            // SaveFileDialog.FileName is an absolute path, which the Uri constructor accepts.
            // Export turns it back into a file path through LocalPath.
            Export(dialog.ShowDialog() == true ? new Uri(dialog.FileName) : null, summaryGrid);
        }
    }
}

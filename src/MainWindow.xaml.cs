using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace TIAR1
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            // Printed on the summary so a page shows which build produced its figures.
            softwareVersionLabel.Content = Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        /// <summary>
        /// Reads every number before any result is written, so a field that holds none leaves the
        /// results of the last calculation as they were.
        /// </summary>
        private void Calculate_Click(object sender, RoutedEventArgs e)
        {
            if (!Read(finalMeasuredpH, "pH", out double pH)
                || !Read(finalMeasuredWaterActivity, "Water activity", out double aw)
                || !Read(finalMeasuredLacticMM, "Lactic acid (mM)", out double lacticMM)
                || !Read(milkBMCC, "BMCC (cells/mL)", out double bmcc)
                || !Read(milkTPC, "TPC (cfu/mL)", out double tpc)
                || !Read(milkEColi, "E. coli (cfu/mL)", out double eColi)
                || !Read(milkSAureus, "S. aureus (cfu/mL)", out double sAureus)
                || !Read(milkTempTwoHours, "Milk temperature after 2 hours (°C)", out double tempTwoHours)
                || !Read(milkTempHold, "Holding temperature (°C)", out double tempHold)
                || !Read(milkTimeHold, "Holding time (h)", out double timeHold)
                || !Read(avgTransportTemp, "Average transport temperature (°C)", out double avgTransport)
                || !Read(maxTransportTemp, "Maximum transport temperature (°C)", out double maxTransport)
                || !Read(elapseTransportTime, "Transport time (h)", out double transportTime)
                || !Read(initTemp, "Tempering initial temperature (°C)", out double temperInit)
                || !Read(finalTemp, "Tempering final temperature (°C)", out double temperFinal)
                || !Read(riseTime, "Tempering rise time (min)", out double temperRise)
                || !Read(holdTime, "Tempering hold time (min)", out double temperHold)
                || !Read(curdTemperature, "Curd temperature (°C)", out double curdTemp)
                || !Read(curdMouldTime, "Curd moulding time (h)", out double curdTime)
                || !Read(curdCookTemperature, "Cooking temperature (°C)", out double cookTemp)
                || !Read(curdCookTime, "Cooking time (min)", out double cookTime)
                || !Read(maturationTemperature, "Maturation temperature (°C)", out double maturationTemp)
                || !Read(maturationTime, "Maturation time (days)", out double maturationDays))
                return;

            // Index 1 is "Yes" on every Yes/No box; no selection counts as "No".
            bool noHold = milkNoHold.SelectedIndex == 1;
            // Listeria not detected is taken as one cell in 25 mL; counts below 1 per mL as 1.
            double[] milkCounts = { milkListeria.SelectedIndex == 1 ? 1 : 1.0 / 25, Math.Max(eColi, 1), Math.Max(sAureus, 1) };
            // Per pathogen: the five stage changes, then the final level and the inactivation.
            TextBlock[,] cells =
            {
                { milkHoldListeria, transportListeria, temperListeria, curdFormListeria, curdCookListeria, finalListeria, finalInactivationListeria },
                { milkHoldEColi, transportEColi, temperEColi, curdFormEColi, curdCookEColi, finalEColi, finalInactivationEColi },
                { milkHoldSAureus, transportSAureus, temperSAureus, curdFormSAureus, curdCookSAureus, finalSAureus, finalInactivationSAureus }
            };
            bool dieOff = true;

            for (int p = 0; p < 3; p++)
            {
                double[] changes =
                {
                    noHold ? 0 : Assessment.Rate(p, tempHold) * timeHold,
                    Assessment.Rate(p, avgTransport) * transportTime,
                    (Assessment.Rate(p, (temperInit + temperFinal) / 2) * temperRise + Assessment.Rate(p, temperFinal) * temperHold) / 60,
                    Assessment.Rate(p, curdTemp) * curdTime,
                    Assessment.Rate(p, cookTemp) * cookTime / 60
                };
                double growth = 0;
                for (int stage = 0; stage < 5; stage++)
                {
                    cells[p, stage].Text = changes[stage].ToString("0.00");
                    growth += changes[stage];
                }
                double inactivation = Assessment.Inactivation(p, maturationTemp, maturationDays, maturationConfidence.SelectedIndex);
                cells[p, 5].Text = (Math.Log10(milkCounts[p]) + growth - inactivation).ToString("0.00");
                cells[p, 6].Text = inactivation.ToString("0.00");
                if (inactivation < growth)
                    dieOff = false;
            }

            bool quality = Assessment.MilkQuality(milkTypeSelection.SelectedIndex, bmcc, tpc, eColi, sAureus)
                && milkSalmonella.SelectedIndex != 1 && milkListeria.SelectedIndex != 1 && milkTestFailed.SelectedIndex != 1;
            bool handling = noHold || (tempTwoHours <= 5 && tempHold <= 5);
            bool transport = maxTransport <= 5;
            bool prevented = Assessment.GrowthPrevented(pH, aw, lacticMM, finalConfidence.SelectedIndex);

            Verdict(milkQualityFinal, quality, "Pass", "Fail");
            Verdict(milkHandlingFinal, handling, "Pass", "Fail");
            Verdict(milkTransportFinal, transport, "Pass", "Fail");
            Verdict(finalPreventGrowth, prevented, "Yes", "No");
            Verdict(pathogenDieoff, dieOff, "Yes", "No");
            Verdict(isCheeseSafe, quality && handling && transport && prevented && dieOff, "Yes", "No");
        }

        /// <summary>
        /// Parses the box in the user's culture. If it holds no number, names its caption, gives it
        /// the focus and returns false.
        /// </summary>
        private static bool Read(TextBox box, string caption, out double value)
        {
            if (double.TryParse(box.Text, out value))
                return true;
            MessageBox.Show(caption + " must be a number.", "TIAR1");
            box.Focus();
            return false;
        }

        // The summary copies Background with Content, so the colour is printed with the verdict.
        private static void Verdict(Label label, bool good, string goodText, string badText)
        {
            label.Content = good ? goodText : badText;
            label.Background = good ? Brushes.LightGreen : Brushes.LightCoral;
        }

        /// <summary>
        /// A new summary window each time: it closes itself after printing, and reads every field
        /// through frm1, which must be set before Show().
        /// </summary>
        private void Summary_Click(object sender, RoutedEventArgs e)
        {
            SummaryWindow summary = new SummaryWindow();
            summary.frm1 = this;
            summary.Show();
        }
    }
}

using System.Reflection;
using System.Windows;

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

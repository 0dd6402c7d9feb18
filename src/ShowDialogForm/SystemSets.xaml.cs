/*
 * Window whose code-behind only closes itself: both the close and OK buttons call Close, so
 * nothing is read or saved here.
 */
using System.Windows;
using System.Windows.Controls;
using ValdeNo.BrasaRoUI.Controls;

namespace ValdeNo.ShowDialogForm
{
    /// <summary>
    /// Interaction logic for SystemSets.xaml
    /// </summary>
    public partial class  SystemSets : BrasaRoWindow
    {
        public SystemSets()
        {
            InitializeComponent();
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void ButtonOk_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}

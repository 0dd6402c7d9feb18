/*
 * Message dialog whose text and optional No button are set through write-only properties before
 * showing, then copied into the controls when the window initializes and again when it loads. OK
 * and No set DialogResult to true and false, so ShowDialog returns them; the close button leaves
 * it unset.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ValdeNo.BrasaRoUI.Controls;

namespace ValdeNo.ShowDialogForm
{
    /// <summary>
    /// Interaction logic for WestMessageBox.xaml
    /// </summary>
    public partial class WestMessageBox : ValdeNo.BrasaRoUI.Controls.BrasaRoWindow
    {
        public string Message
        {
            set
            {
                _msg = value;
            }
        }
        /// <summary>
        /// Placeholder text shown when Message is never assigned.
        /// </summary>
        private string _msg = "_";

        public bool ShowNo
        {
            set
            {
                this._showno = value;
            }
        }
        private bool _showno = false;

        public WestMessageBox()
        {
            InitializeComponent();
        }

        private void Title_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        private void Window_Initialized(object sender, System.EventArgs e)
        {
            this.MessagText.Text = _msg;
            // The No button is only ever made visible here; with ShowNo false it keeps whatever
            // visibility the XAML gives it.
            if (_showno)
            {
                this.MessBoxNo.Visibility = System.Windows.Visibility.Visible;
            }
           
        }

        private void Window_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Repeated on Loaded so that properties assigned after the constructor still reach the
            // controls.
            this.MessagText.Text = _msg;
            if (_showno)
            {
                this.MessBoxNo.Visibility = System.Windows.Visibility.Visible;
            }
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        private void MessBoxOk_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }

        private void MessBoxNo_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }
    }
}

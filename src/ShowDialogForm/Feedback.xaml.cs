/*
 * Dialog that sends the text typed into FeedbackTxt through MyWorking.SendFeedback and reports the
 * outcome by matching words in the returned string. The close button dismisses it without sending
 * anything.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ValdeNo.BrasaRoUI.Controls;

namespace ValdeNo.ShowDialogForm
{
    /// <summary>
    /// Interaction logic for Feedback.xaml
    /// </summary>
    public partial class Feedback : BrasaRoWindow
    {
        public Feedback()
        {
            InitializeComponent();
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void FeedbackBut_Click(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(FeedbackTxt.Text))
            {
                // The length is checked on the untrimmed text, so input under 10 characters does
                // nothing and shows no message.
                if (FeedbackTxt.Text.Length < 10)
                    return;
                MyWorking w = new MyWorking();
                string res = w.SendFeedback(FeedbackTxt.Text.Trim());
                // Only the success and limit replies close the window; any other reply keeps it
                // open so the text can be sent again.
                if (res.Contains("success"))
                {
                    DomMessageBox.Show("提交成功,谢谢");
                    this.Close();
                }
                else if (res.Contains("limit"))
                {
                    DomMessageBox.Show("抱歉,提交很多啦,工作人员忙不过来的^_^");
                    this.Close();
                }
                else
                {
                    DomMessageBox.Show("抱歉，提交失败啦!");
                }
            }
        }


    }
}

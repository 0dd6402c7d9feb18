using System;

namespace ValdeNo
{
    public class MyWorking
    {
        /// <summary>
        /// 提交反馈: the feedback server's reply, or an empty string when none came.
        /// </summary>
        public string SendFeedback(string text)
        {
            HttpNet http = new HttpNet("http://www.domainscan.example/domainserch/mi/feedback.php?txt=" + Uri.EscapeDataString(text));
            return http.Body() ?? string.Empty;
        }
    }
}

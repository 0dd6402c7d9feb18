using System.Windows.Controls;

namespace ValdeNo.BrasaRoUI.Controls
{
    /// <summary>
    /// The close button in a window's title row.
    /// </summary>
    public class BrasaRoButton : Button
    {
        public BrasaRoButton()
        {
            Content = "×";
        }
    }
}

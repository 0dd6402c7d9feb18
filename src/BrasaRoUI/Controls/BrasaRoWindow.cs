/*
 * A WPF window that uses its own type as default style key and lets the user drag it by pressing
 * the left mouse button anywhere on it.
 */
using System.Windows;
using System.Windows.Input;

namespace ValdeNo.BrasaRoUI.Controls
{
    public class BrasaRoWindow : Window
    {
        public BrasaRoWindow()
        {
            DefaultStyleKey = typeof(BrasaRoWindow);
            MouseLeftButtonDown +=new MouseButtonEventHandler(BrasaRoWindow_MouseLeftButtonDown);
        }

        void BrasaRoWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }
    }
}

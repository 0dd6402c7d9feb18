/*
 * Subclasses the WPF TabControl so that it looks up a default style keyed to its own type.
 */
using System.Windows;
using System.Windows.Controls;

namespace ValdeNo.BrasaRoUI.Controls
{
    public class BrasaRoTabControl : TabControl
    {
        static BrasaRoTabControl() 
        {
            
            DefaultStyleKeyProperty.OverrideMetadata(typeof(BrasaRoTabControl), new FrameworkPropertyMetadata(typeof(BrasaRoTabControl)));
        }
    }
}

/*
 * Subclasses TabControl, and its static constructor overrides the default style key so WPF applies
 * a theme style keyed to this type.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
namespace ValdeNo.BrasaRoUI.Controls
{
   public class BrasaRoTabControl:TabControl
    {
       static BrasaRoTabControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(BrasaRoTabControl), new FrameworkPropertyMetadata(typeof(BrasaRoTabControl)));
        }
        public BrasaRoTabControl()
        {
        }
    }

}

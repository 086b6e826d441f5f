/*
 * Registers two attached bool properties, IsSelected and IsSelect, both false by default, and
 * gives any UIElement extension methods to set and read them, so styles and code can mark a button
 * with either flag.
 */
using System.Windows;

namespace obmeno.WPF.OBMENO_Button
{
  /// <summary>
  /// Attached button states of the OBMENO style: IsSelected (toggle on) and IsSelect (chosen in a group).
  /// </summary>
  public static class obmenoButtonExtension
  {
    public static readonly DependencyProperty IsSelectedProperty =
      DependencyProperty.RegisterAttached("IsSelected", typeof(bool), typeof(obmenoButtonExtension), new PropertyMetadata(false));
    public static readonly DependencyProperty IsSelectProperty =
      DependencyProperty.RegisterAttached("IsSelect", typeof(bool), typeof(obmenoButtonExtension), new PropertyMetadata(false));

    public static void SetIsSelected(this UIElement element, bool value) { element.SetValue(IsSelectedProperty, value); }
    /// <summary>
    /// The cast holds because SetValue refuses values that are not bool for a property registered
    /// as bool.
    /// </summary>
    public static bool GetIsSelected(this UIElement element) { return (bool)element.GetValue(IsSelectedProperty); }
    public static void SetIsSelect(this UIElement element, bool value) { element.SetValue(IsSelectProperty, value); }
    public static bool GetIsSelect(this UIElement element) { return (bool)element.GetValue(IsSelectProperty); }
  }
}

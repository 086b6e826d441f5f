/*
 * Describes a message target: display kind, parent element and parent window.
 */
using System.Windows;

namespace EvviVel
{
    public interface IObmenoMessageDisplay
    {
        ObmenoMessageDisplayType Type { get; }
        UIElement ParentElement { get; set; }
        Window ParentWindow { get; set; }
    }
}

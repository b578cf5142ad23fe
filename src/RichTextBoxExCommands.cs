/*
 * Declares routed UI commands owned by RichTextBoxExCommands, each created with a display text and
 * a name. Only CtrlEnter carries a default input gesture, so it can be raised by a key press
 * alone. The other commands need explicit invocation or bindings.
 */
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;
using System.Drawing.Imaging;
using System.Drawing;

namespace RichTextBoxEx
{
    public class RichTextBoxExCommands
    {
        /// <summary>
        /// Wraps a single key-and-modifier gesture in a collection, the form the RoutedUICommand
        /// constructor takes for default gestures.
        /// </summary>
        private static InputGestureCollection CreateGestureCollection(Key key, ModifierKeys modifiers)
        {
            return new InputGestureCollection {new KeyGesture(key, modifiers)};
        }

        public static readonly RoutedUICommand InsertText = new RoutedUICommand("InsertText", "InsertText", typeof(RichTextBoxExCommands));
        public static readonly RoutedUICommand SetFontFamily = new RoutedUICommand("SetFontFamily", "SetFontFamily", typeof(RichTextBoxExCommands));
        public static readonly RoutedUICommand SetForeground = new RoutedUICommand("SetForeground", "SetForeground", typeof(RichTextBoxExCommands));
        public static readonly RoutedUICommand SetDefaultFont = new RoutedUICommand("Set Default Font", "SetDefaultFont", typeof(RichTextBoxExCommands));


        public static readonly RoutedUICommand CtrlEnter = new RoutedUICommand("CtrlEnter", "CtrlEnter", typeof(RichTextBoxExCommands), CreateGestureCollection(Key.Enter, ModifierKeys.Control));
    }
}

/*
 * Prints the GIF's repeat value and each frame's pixel size and delay as read by a GifDecoder,
 * then binds and runs InsertText on a RichTextBox, prints the resulting text and prints
 * CtrlEnter's first key gesture.
 */
using System;
using System.Drawing;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace RichTextBoxEx.Example
{
    /// <summary>
    /// Decodes a GIF with GifDecoder and runs RichTextBoxExCommands.InsertText on a RichTextBox.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// WPF controls such as RichTextBox need a single-threaded apartment thread.
        /// </summary>
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.WriteLine("usage: RichTextBoxEx.Example <file.gif>");
                return 1;
            }

            GifDecoder decoder = new GifDecoder();
            decoder.GifBitmap = new Bitmap(args[0]);
            Console.WriteLine("Repeat: " + decoder.Repeat);
            for (int i = 0; i < decoder.Frames.Count; i++)
            {
                // Delays is read at the same index, so it needs at least Frames.Count entries.
                Console.WriteLine("Frame " + i + ": " + decoder.Frames[i].PixelWidth + " x " + decoder.Frames[i].PixelHeight + ", " + decoder.Delays[i] + " ms");
            }

            RichTextBox box = new RichTextBox();
            // Without this binding, the Execute call below finds no handler and nothing is
            // inserted.
            box.CommandBindings.Add(new CommandBinding(RichTextBoxExCommands.InsertText, (sender, e) => box.CaretPosition.InsertTextInRun((string)e.Parameter)));
            RichTextBoxExCommands.InsertText.Execute("Hello from InsertText", box);
            // Trim drops the line break that follows the paragraph's text.
            Console.WriteLine("Document: " + new TextRange(box.Document.ContentStart, box.Document.ContentEnd).Text.Trim());

            // The cast assumes CtrlEnter's first gesture is a KeyGesture.
            KeyGesture gesture = (KeyGesture)RichTextBoxExCommands.CtrlEnter.InputGestures[0];
            Console.WriteLine(RichTextBoxExCommands.CtrlEnter.Name + ": " + gesture.GetDisplayStringForCulture(null));
            return 0;
        }
    }
}

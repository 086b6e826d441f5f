/*
 * Keeps a shared last-in, first-out record of text box edits, each holding the box with its text
 * before and after, so callers can take entries back in reverse order of recording.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace garviLor.Forms_Configuration
{
    public static class History
    {
        public static Stack<History.Entity> history = new Stack<Entity>();

        public static void AddItem(TextBox t, string oldv, string newv)
        {
            history.Push(new Entity(t, oldv, newv));
        }

        public static Entity GetItem()
        {
            // Call isEmpty first, because Pop on an empty stack throws InvalidOperationException.
            return history.Pop();
        }

        public static bool isEmpty()
        {
            return history.Count == 0;
        }

        /// <summary>
        /// Only stores its values: it doesn't read or change the text box itself.
        /// </summary>
        public class Entity
        {
            public System.Windows.Forms.TextBox tb { get; set; }
            public string oldVal { get; set; }
            public string newVal { get; set; }
            public Entity(TextBox t, string oldv, string newv)
            {
                tb = t;
                oldVal = oldv;
                newVal = newv;
            }
        }
    }
}

/*
 * Finds controls inside a form's control tree for the tests, either by name through WinForms'
 * recursive Controls.Find or by type with a depth-first walk; the assembly attribute also makes
 * the tests run one at a time.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Parts.Tests
{
    /// <summary>Finds controls of a shown form by name (the forms keep them private).</summary>
    internal static class UiHelper
    {
        public static T Find<T>(Control root, string name) where T : Control
        {
            // First throws when no control has the name, and the cast throws when the match is not
            // a T.
            return (T)root.Controls.Find(name, true).First();
        }

        public static T Find<T>(Control root) where T : Control
        {
            foreach (Control c in root.Controls)
            {
                if (c is T t) return t;
                // Depth-first: a child's own descendants are searched before its later siblings.
                T inner = Find<T>(c);
                if (inner != null) return inner;
            }
            return null;
        }
    }
}

/*
 * Stand-in for SearchableControls, a text box library that no package registry serves: a plain
 * TextBox and a RichTextBox whose F7 key raises checkSpelling, so the user can reach the spell check.
 */
using System;
using System.Windows.Forms;

namespace SearchableControls
{
    public class SearchableTextBox : TextBox { }

    public class SearchableRichTextBox : RichTextBox
    {
        public event EventHandler checkSpelling;

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.F7 && checkSpelling != null)
            {
                checkSpelling(this, EventArgs.Empty);
                e.Handled = true;
            }
        }
    }
}

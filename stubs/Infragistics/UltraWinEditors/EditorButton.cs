// Stand-in for the Infragistics controls: the editor buttons of Infragistics.Win.UltraWinEditors and the
// EditorButtonClick event they raise on their editor.
using System;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>A button shown at the right edge of an <see cref="UltraTextEditor"/>.</summary>
    public class EditorButton
    {
        public string Key { get; set; }
    }

    /// <summary>The editor's right-hand buttons; each one added shows on the editor.</summary>
    public class EditorButtonsCollection
    {
        private readonly UltraTextEditor owner;
        private readonly List<EditorButton> buttons = new List<EditorButton>();

        internal EditorButtonsCollection(UltraTextEditor owner)
        {
            this.owner = owner;
        }

        public int Add(EditorButton button)
        {
            if (button == null)
            {
                throw new ArgumentNullException("button");
            }
            buttons.Add(button);
            owner.ShowButton(button);
            return buttons.Count - 1;
        }
    }

    public class EditorButtonEventArgs : EventArgs
    {
        internal EditorButtonEventArgs()
        {
        }
    }

    public delegate void EditorButtonEventHandler(object sender, EditorButtonEventArgs e);
}

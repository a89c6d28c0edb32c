using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace HotKeying
{
    /// <summary>
    /// Represents a key sequence for a hot key. Example: Shift + C
    /// </summary>
    [Serializable]
    public class KeySequence
    {
        #region Fields
        /// <summary>
        /// An empty key sequence.
        /// </summary>
        public static readonly KeySequence Empty = new KeySequence(Keys.None, Modifiers.None);

        /// <summary>
        /// Gets or sets the special keys to be held down with the normal key. Example: shift, control, alt.
        /// </summary>
        /// <value>The modifiers.</value>
        public Modifiers Modifiers { get; set; }

        /// <summary>
        /// Gets or sets the keys. Example: A.
        /// </summary>
        /// <value>The keys.</value>
        public Keys Keys { get; set; }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="KeySequence"/> class.
        /// </summary>
        /// <param name="keys">The keys.</param>
        /// <param name="modifiers">The modifiers.</param>
        public KeySequence(Keys keys, Modifiers modifiers)
        {
            this.Keys = keys;
            this.Modifiers = modifiers;
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            // Modifiers are written in the order Ctrl, Shift, Alt, each followed by " + ". Ctrl
            // and Alt with PrintScreen give "Ctrl + Alt + PrintScreen"; no modifiers give just the
            // key.
            if ((this.Modifiers & Modifiers.Ctrl).Equals(Modifiers.Ctrl)) builder.Append("Ctrl");
            if (builder.Length > 0) builder.Append(" + ");

            if ((this.Modifiers & Modifiers.Shift).Equals(Modifiers.Shift)) builder.Append("Shift");
            // Checking for a trailing space stops an earlier separator from being doubled when
            // this modifier is absent.
            if (builder.Length > 0 && builder[builder.Length - 1] != ' ') builder.Append(" + ");

            if ((this.Modifiers & Modifiers.Alt).Equals(Modifiers.Alt)) builder.Append("Alt");
            if (builder.Length > 0 && builder[builder.Length - 1] != ' ') builder.Append(" + ");

            return builder.ToString() + GetKeyAsCaption(Keys);
        }

        //converts a keys instance into a friendly key caption
        private static string GetKeyAsCaption(Keys key)
        {
            string keyString = key.ToString();

            // Digit keys are named D0 to D9, so "D5" becomes "5". Other two-letter names such as
            // "Up" are left unchanged.
            if (keyString.Length.Equals(2) && keyString[0] == 'D')
            {
                keyString = keyString.Remove(0, 1);
            }
            else if (keyString.Length >= 3)
            {
                // Strips the Oem prefix, so "OemMinus" becomes "Minus". A lowercase leftover such
                // as "comma" is capitalised below.
                int index = keyString.IndexOf("Oem");
                if (index > -1)
                    keyString = keyString.Remove(index, 3);
            }

            // Enum names are never empty, so index 0 is always present.
            char c = keyString[0];
            c = Char.ToUpper(c);

            keyString = keyString.Remove(0, 1).Insert(0, c.ToString());
            return keyString;
        }
    }
}

/*
 * A key plus modifier flags that form one hotkey combination. Equality compares both parts by
 * value, and the caption reads like "Ctrl + Shift + A" for display. Instances are mutable, and
 * Empty is a single shared instance meaning no combination.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;

namespace ScreenSharp.HotKeying
{
    [Serializable]
    public class KeySequence 
    {
        #region Fields

        public Modifiers Modifiers
        {
            get;
            set;
        }

        public Keys Keys
        {
            get;
            set;
        }

        /// <summary>
        /// == compares by value, so any None/None sequence equals Empty, even a separate instance.
        /// </summary>
        public static readonly KeySequence Empty = new KeySequence(Keys.None, Modifiers.None);

        #endregion

        #region Constructor
        public KeySequence(Keys keys, Modifiers modifiers)
        {
            Keys = keys;
            Modifiers = modifiers;       
        }
        #endregion

        #region Helper Methods

        public static Modifiers ExtractMods(KeyEventArgs args)
        {
            Modifiers mods = Modifiers.None;

            if (args.Control)
                mods |= Modifiers.Ctrl;

            if (args.Alt)
                mods |= Modifiers.Alt;

            if (args.Shift)
                mods |= Modifiers.Shift;

            return mods;
        }

        /// <summary>
        /// A separator follows a modifier name only when the last character is not already a space.
        /// Ctrl+Shift with A builds "Ctrl", "Ctrl + ", "Ctrl + Shift", "Ctrl + Shift + ", then
        /// "Ctrl + Shift + A". With only Alt the result is "Alt + A", and with no modifiers it is
        /// just the key name.
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();

            if ((Modifiers & Modifiers.Ctrl).Equals(Modifiers.Ctrl))
                builder.Append("Ctrl");
            
            if (builder.Length > 0)
                builder.Append(" + ");

            if ((Modifiers & Modifiers.Shift).Equals(Modifiers.Shift))
                builder.Append("Shift");

            if (builder.Length > 0 && builder[builder.Length - 1] != ' ')
                builder.Append(" + ");

            if ((Modifiers & Modifiers.Alt).Equals(Modifiers.Alt))
                builder.Append("Alt");

            if (builder.Length > 0 && builder[builder.Length - 1] != ' ')
                builder.Append(" + ");         

            return builder + GetKeyAsCaption(Keys);
        }

        /// <summary>
        /// Turns enum names into captions, e.g. OemMinus becomes "Minus" and Oemcomma becomes
        /// "Comma" once its first letter is upper-cased.
        /// </summary>
        private static string GetKeyAsCaption(Keys key)
        {         
            string keyName = key.ToString();

            // ToString returns "DX" where X is number [0-9], should be only "X"
            if (keyName.Length.Equals(2) && keyName[0] == 'D')
            {
                keyName = keyName.Remove(0, 1);
            }

            // ToString returns "Oem{3}" should be only {3}
            else if (keyName.Length >= 3)
            {
                int oemPos = keyName.IndexOf("Oem");
                if(oemPos > -1)
                    keyName = keyName.Remove(oemPos, 3);
            }
                     

            char c = keyName[0];
            c = Char.ToUpper(c);

            keyName = keyName.Remove(0, 1).Insert(0, c.ToString());

            return keyName;
        }

        #endregion

        #region Method Overrides

        // implementing equality for HotKeyPicker (so she'll always know whats whats)
        protected bool Equals(KeySequence other)
        {
            return Keys == other.Keys && Modifiers == other.Modifiers;
        }

        /// <summary>
        /// Requires the exact same runtime type, so a subclass instance never equals a plain
        /// KeySequence.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((KeySequence)obj);
        }

        /// <summary>
        /// Built from the same two fields as Equals, so equal sequences hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                return ((int)Keys*397) ^ (int)Modifiers;
            }
        }

        /// <summary>
        /// object.Equals handles null on either side before calling the override, so null == null
        /// is true and comparing with null never throws.
        /// </summary>
        public static bool operator==(KeySequence left, KeySequence right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(KeySequence left, KeySequence right)
        {
            return !Equals(left, right);
        }
        #endregion
    }
}

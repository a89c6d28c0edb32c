/*
 * Keeps a named set of global hotkeys, registers and unregisters them with Windows for one window
 * handle, and maps incoming WM_HOTKEY messages back to a hotkey name. The set is saved and loaded
 * through BinaryFormatter with custom serialization that writes only the HotKeys array.
 * WindowHandle is not stored, so a manager loaded from file needs its handle set before
 * RegisterAll or UnregisterAll. Loading goes through a binder that accepts only types from this
 * assembly, value types and strings.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using ScreenSharp.MiscClasses;
using System.Collections.Generic;
using System.Security.Permissions;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Formatters;

namespace ScreenSharp.HotKeying
{
    [Serializable]
    public class HotKeyManager : ISerializable
    {
        /// <summary>
        /// Windows message id posted to the registered window when a hotkey fires.
        /// </summary>
        private const int _WM_HOTKEY = 0x0312;
        private HotKey[] _hotKeys = new HotKey[0];


        public HotKeyManager(IntPtr handle)
        {
            WindowHandle = handle;
        }

        public HotKeyManager()
        {
          
        }

        /// <summary>
        /// Serialization constructor. The "HotKey" key must match the one written in GetObjectData.
        /// </summary>
        protected HotKeyManager(SerializationInfo info, StreamingContext context)
        {
            HotKeys = (HotKey[])info.GetValue("HotKey", typeof(HotKey[]));
        }

        #region Public Properties
        public IntPtr WindowHandle
        {
            get;
            set;
        }

        public HotKey[] HotKeys
        {
            set
            {
               _hotKeys = value;
            }

            get
            {
                return _hotKeys;
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Changes only the first hotkey with that name and returns false when none matches. No OS
        /// call is made here, so the new keys take effect only through a later registration.
        /// </summary>
        public bool AlterKeySequence(string hkName, KeySequence sequence)
        {
            foreach(HotKey HK in _hotKeys.Where(HK => hkName == HK.Name))
            {
                HK.Sequence = sequence;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the shared KeySequence.Empty instance when no name matches.
        /// </summary>
        public KeySequence GetSequenceFromName(string name)
        {
            foreach(HotKey HK in _hotKeys.Where(HK => HK.Name == name))
                return HK.Sequence;

            return KeySequence.Empty;
        }

        public void SaveToFile(string fileName)
        {
            using (FileStream HKStream = new FileStream(fileName, FileMode.Create))
            {
                BinaryFormatter formatter = new BinaryFormatter();

                formatter.Serialize(HKStream, this);
            }
        }

        /// <summary>
        /// Returns null when the file does not exist. Deserialization errors, including a type
        /// rejected by the binder, reach the caller after the finally block closes the stream.
        /// </summary>
        public static HotKeyManager LoadFromFile(string fileName)
        {
            FileStream HKStream = null;
            try
            {          
                if(File.Exists(fileName))
                {
                    HKStream = new FileStream(fileName, FileMode.Open);

                    BinaryFormatter formatter = new BinaryFormatter();
                    formatter.Binder = new HotKeyBinder();

                    return (HotKeyManager)formatter.Deserialize(HKStream);
                }
            }

            finally
            {
                if (HKStream != null)
                    HKStream.Close();
            }

            return null;          
        }

        /// <summary>
        /// Tries every hotkey before reporting, so hotkeys that did register stay registered when
        /// the exception is thrown. Sequences equal in value to KeySequence.Empty are skipped. The
        /// Modifiers and Keys values are passed straight through as the Win32 modifier flags and
        /// virtual key.
        /// </summary>
        public void RegisterAll()
        {
            List<string> failed = new List<string>();

            foreach (HotKey HK in HotKeys)
            {
                if(HK.Sequence !=  KeySequence.Empty)
                {
                    bool success = NativeMethods.RegisterHotKey(WindowHandle, HK.ID, (int)HK.Sequence.Modifiers, (int)HK.Sequence.Keys);
                    if (!success)
                        failed.Add(HK.Name);
                }
            }

            if(failed.Count > 0)
            {
                StringBuilder builder = new StringBuilder();
                builder.AppendLine(Properties.Resources.MsgRegisterFail);

                foreach (string item in failed)
                    builder.Append(" " + item + ",");

                // Removes the comma after the last name, e.g. " Region, Window," ends as " Region,
                // Window".
                string msg = builder.ToString().TrimEnd(',');

                throw new Win32Exception(msg);
            }
        }

        /// <summary>
        /// Mirrors RegisterAll: unregisters by ID, skips empty sequences, and throws one exception
        /// naming every failure.
        /// </summary>
        public void UnregisterAll()
        {
            List<string> failures = new List<string>();

            foreach(HotKey HK in HotKeys)
            {
                if (HK.Sequence != KeySequence.Empty)
                {
                    bool result = NativeMethods.UnregisterHotKey(WindowHandle, HK.ID);
                    if (result == false)
                        failures.Add(HK.Name);
                }
            }

            if (failures.Count > 0)
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("Unable to unregister the following hotkeys:\n\r");

                foreach (string fail in failures)
                    builder.Append(" " + fail + ",");

                string exceptMessage = builder.ToString().TrimEnd(',');

                throw new Exception(exceptMessage);
            }


        }

        /// <summary>
        /// WM_HOTKEY packs the virtual key in the high word of lParam and the modifier flags in the
        /// low word. For example, lParam 0x002C0002 gives key 0x2C (Keys.Snapshot) here and
        /// modifier flags 2 in ModifiersFromLParam.
        /// </summary>
        private static Keys KeyFromLParam(IntPtr lParam)
        {
            return (Keys)(lParam.ToInt32() >> 16);
        }

        private static Modifiers ModifiersFromLParam(IntPtr lParam)
        {
            int modifiers = (lParam.ToInt32() & 0xffff);
            return (Modifiers)modifiers;
        }

        /// <summary>
        /// Returns the name of the first hotkey whose keys and modifiers both match the message.
        /// Any other message, or no match, gives an empty string.
        /// </summary>
        public string GetHotKeyName(Message msg)
        {
            if (msg.Msg == _WM_HOTKEY)
            {
                foreach (HotKey HK in HotKeys)
                {
                    Keys pressedKey = KeyFromLParam(msg.LParam);
                    Modifiers pressedMods = ModifiersFromLParam(msg.LParam);

                    if (pressedKey == HK.Sequence.Keys && pressedMods == HK.Sequence.Modifiers)
                        return HK.Name;
                }
            }

            return String.Empty;
        }
        #endregion


        #region ISerializable Members

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("HotKey", HotKeys);
        }

        #endregion

        // only lets the hotkey types and simple values be read back from a file
        private sealed class HotKeyBinder : SerializationBinder
        {
            /// <summary>
            /// Resolves the type by its assembly-qualified name without throwing. An unknown or
            /// disallowed type raises SerializationException, which aborts the whole Deserialize
            /// call.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(typeName + ", " + assemblyName, false);

                if (type == null || !IsAllowed(type))
                    throw new SerializationException("Unexpected type in hotkey file: " + typeName);

                return type;
            }

            /// <summary>
            /// Unwraps array types down to their element type, so HotKey[] and HotKey[][] are
            /// judged as HotKey.
            /// </summary>
            private static bool IsAllowed(Type type)
            {
                while (type.IsArray)
                    type = type.GetElementType();

                return type.Assembly == typeof(HotKeyManager).Assembly
                    || type.IsValueType
                    || type == typeof(string);
            }
        }
    }
}

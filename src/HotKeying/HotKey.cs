using System;
using System.Threading;

namespace ScreenSharp.HotKeying
{
    /// <summary>
    /// A named key sequence. ID is the number the manager registers the hot key under; each hot
    /// key made in this process gets its own, and a loaded one keeps the ID it was saved with.
    /// </summary>
    [Serializable]
    public class HotKey
    {
        static int _lastID;

        public HotKey(string name, KeySequence sequence)
        {
            Name = name;
            Sequence = sequence;
            ID = Interlocked.Increment(ref _lastID);
        }

        public string Name { get; private set; }

        public KeySequence Sequence { get; set; }

        public int ID { get; private set; }
    }
}

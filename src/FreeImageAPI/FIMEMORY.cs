/*
 * A value type that wraps a native memory-stream handle, with equality, hashing and ordering all
 * based on the pointer value.
 */
using System;

namespace FreeImageAPI
{
    [Serializable]
    public struct FIMEMORY : IComparable, IComparable<FIMEMORY>, IEquatable<FIMEMORY>
    {
        private IntPtr data;

        /// <summary>
        /// Left at its default value, so it holds a zero pointer and IsNull is true.
        /// </summary>
        public static readonly FIMEMORY Zero;

        public static bool operator ==(FIMEMORY left, FIMEMORY right)
        {
            return left.data == right.data;
        }

        public static bool operator !=(FIMEMORY left, FIMEMORY right)
        {
            return left.data != right.data;
        }

        public bool IsNull
        {
            get { return data == IntPtr.Zero; }
        }

        public void SetNull()
        {
            data = IntPtr.Zero;
        }

        public override string ToString()
        {
            return data.ToString();
        }

        public override int GetHashCode()
        {
            return data.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            return obj is FIMEMORY && this == (FIMEMORY)obj;
        }

        public bool Equals(FIMEMORY other)
        {
            return this == other;
        }

        public int CompareTo(object obj)
        {
            if (obj == null)
            {
                // Any value sorts after null, by the usual IComparable rule; an object of another
                // type throws.
                return 1;
            }
            if (!(obj is FIMEMORY))
            {
                throw new ArgumentException("obj");
            }
            return CompareTo((FIMEMORY)obj);
        }

        public int CompareTo(FIMEMORY other)
        {
            // The pointers are compared as 64-bit integers, so the ordering works the same in
            // 32-bit and 64-bit processes.
            return data.ToInt64().CompareTo(other.data.ToInt64());
        }
    }
}

using System;
#if !CF
using System.Globalization;
#endif

namespace GARSALIX.Components.PDF4NET.Font
{
    internal class CMapMapping
    {
        internal CMapMapping()
        {
        }

        byte[] m_start;
        internal byte[] StartCode
        {
            get { return m_start; }
            set
            {
                m_start = value;
                m_start0 = 0;
                if (m_start != null)
                {
                    int multiplier = 1;
                    for (int i = m_start.Length - 1; i >= 0; i--)
                    {
                        m_start0 += m_start[i] * multiplier;
                        multiplier *= 0x100; // 0x100 == 16 ^ 2
                    }
                }
            }
        }

        int m_start0;
        internal int StartCodeValue
        {
            get { return m_start0; }
        }

        byte[] m_end;
        internal byte[] EndCode
        {
            get { return m_end; }
            set
            {
                m_end = value;
                m_end0 = 0;
                if (m_end != null)
                {
                    int multiplier = 1;
                    for (int i = m_end.Length - 1; i >= 0; i--)
                    {
                        m_end0 += m_end[i] * multiplier;
                        multiplier *= 0x100; // 0x100 == 16 ^ 2
                    }
                }
            }
        }

        int m_end0;
        internal int EndCodeValue
        {
            get { return m_end0; }
        }

        int[] m_cid;
        internal int[] Cid
        {
            get { return m_cid; }
            set { m_cid = value; }
        }

        int[] m_charIndex;
        internal int[] CharIndex
        {
            get { return m_charIndex; }
            set { m_charIndex = value; }
        }

        internal int[] GetCids(int code)
        {
            if (m_charIndex == null || m_cid == null || code < 0 || code + 1 >= m_charIndex.Length)
            {
                return new int[0];
            }
            int start = m_charIndex[code];
            int limit = m_charIndex[code + 1];
            if (start < 0 || limit < start || limit > m_cid.Length)
            {
                return new int[0];
            }
            int[] cid = new int[limit - start];
            Array.Copy(m_cid, start, cid, 0, cid.Length);
            return cid;
        }

        internal void SetValues()
        {
            m_start0 = 0;
            if (m_start != null)
            {
                int multiplier = 1;
                for (int i = m_start.Length - 1; i >= 0; i--)
                {
                    m_start0 += m_start[i] * multiplier;
                    multiplier *= 0x100; // 0x100 == 16 ^ 2
                }
            }
            m_end0 = 0;
            if (m_end != null)
            {
                int multiplier = 1;
                for (int i = m_end.Length - 1; i >= 0; i--)
                {
                    m_end0 += m_end[i] * multiplier;
                    multiplier *= 0x100; // 0x100 == 16 ^ 2
                }
            }
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "Start: {0}; End: {1}; Code: {2}; Char: {3}",
                m_start0, m_end0, m_cid[0], (char)m_cid[0]);
        }
    }
}

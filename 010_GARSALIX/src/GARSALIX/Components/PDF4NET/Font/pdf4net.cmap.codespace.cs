using System;
using System.Collections;
#if !CF
using System.Globalization;
#endif

namespace GARSALIX.Components.PDF4NET.Font
{
    internal class CMapCodespace
    {
        internal CMapCodespace()
        {
            m_codeLength = 1;
            m_entries = new ArrayList();
        }

        int m_codeLength;
        internal int CodeLength
        {
            get { return m_codeLength; }
            set { m_codeLength = value; }
        }

        byte[] m_start;
        internal byte[] Start
        {
            get { return m_start; }
            set { m_start = value; }
        }

        int m_start0;
        internal int StartValue
        {
            get { return m_start0; }
        }

        byte[] m_end;
        internal byte[] End
        {
            get { return m_end; }
            set { m_end = value; }
        }

        int m_end0;
        internal int EndValue
        {
            get { return m_end0; }
        }

        ArrayList m_entries;
        internal ArrayList Entries
        {
            get { return m_entries; }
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
            return string.Format(CultureInfo.InvariantCulture, "Start: {0}; End: {1}; Code length: {2}; Entries: {3}",
                m_start0, m_end0, m_codeLength, m_entries.Count);
        }
    }
}

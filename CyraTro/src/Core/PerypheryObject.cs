using System;

namespace CyraTro.Core
{
    public class PerypheryObject
    {
        private int m_index;
        private byte m_sl, m_sh;
        public PerypheryObject(int index, byte sl, byte sh)
        {
            m_index = index;
            m_sh = sh;
            m_sl = sl;
        }

        public bool IsLearned()
        {
            if((m_sl == 0 ) & (m_sh == 0))
            {
                return false;
            }
            return true;
        }

        public void SetSerial(byte low, byte high)
        {
            m_sl = low;
            m_sh = high;
        }

        public byte GetLow()
        {
            return m_sl;
        }

        public byte GetHigh()
        {
            return m_sh;
        }

        public void SetIndex(int index)
        {
            m_index = index;
        }

        public override string ToString()
        {
            return 
                "" +
                "index: " + Convert.ToString(m_index) +
                " low: " + Convert.ToString(m_sl) +
                " high: " + Convert.ToString(m_sh) + Environment.NewLine;
        }
    }
}

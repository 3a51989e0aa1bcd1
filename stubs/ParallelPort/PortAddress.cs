// Stand-in for the parallel port that drives the lamps of the external VU meter (one lamp per
// data bit). There is no port here: the byte that would be written to it is only kept.
namespace Universal_JukeBox
{
    public static class PortAddress
    {
        private static byte m_Value;

        public static void SetValue(int value)
        {
            m_Value = (byte)value;
        }

        public static void SetBit(int bit, bool value)
        {
            if (value)
                m_Value = (byte)(m_Value | (1 << bit));
            else
                m_Value = (byte)(m_Value & ~(1 << bit));
        }

        public static void ResetBits()
        {
            m_Value = 0;
        }
    }
}

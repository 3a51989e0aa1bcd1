using System;

namespace Universal_JukeBox
{
    /// <summary>
    /// The contents of a ".uwf" file (see cWaveFormTools). peakdata holds the highest level and
    /// weakdata the mean level of each step; audiolength is the number of steps, which Redraw
    /// spreads over the bitmap width. filename, filesize and filemodfied identify the track.
    /// </summary>
    public class cWaveFormData
    {
        public DateTime filemodfied;
        public string filename;
        public long filesize;
        public double wScale;
        public int audiolength;
        public short globalpeak;
        public short[] peakdata;
        public short[] weakdata;
    }
}

namespace Universal_JukeBox
{
    /// <summary>
    /// The WinSAT scores of one Win32_WinSAT instance (see cVista.GetPerformanceScore).
    /// </summary>
    public struct sVistaScore
    {
        public double index_CPU;
        public double index_3D;
        public double index_DISK;
        public double index_2D;
        public double index_MEMORY;
        public double index_BASE;
    }
}

/*
 * Reads the Windows System Assessment Tool scores through WMI and reports whether the running
 * system is Windows NT with major version 6.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Windows.Forms;

namespace Universal_JukeBox
{
    public class cVista
    {
        public List<sVistaScore> GetPerformanceScore()
        {
            List<sVistaScore> ReturnList = new List<sVistaScore>();
            sVistaScore Score;
            // Queries the Win32_WinSAT WMI class; each instance returned becomes one sVistaScore,
            // so the list is empty when WMI returns no instances.
            ManagementObjectSearcher Searcher = new ManagementObjectSearcher("select * from Win32_WinSAT");
            ManagementObjectCollection Results = Searcher.Get();
            foreach (ManagementBaseObject Instance in Results)
            {
                Score = new sVistaScore();
                Score.index_CPU = Math.Round(Convert.ToDouble(Instance["CPUScore"]), 1);
                Score.index_3D = Math.Round(Convert.ToDouble(Instance["D3DScore"]), 1);
                Score.index_DISK = Math.Round(Convert.ToDouble(Instance["DiskScore"]), 1);
                Score.index_2D = Math.Round(Convert.ToDouble(Instance["GraphicsScore"]), 1);
                Score.index_MEMORY = Math.Round(Convert.ToDouble(Instance["MemoryScore"]), 1);
                Score.index_BASE = Math.Round(Convert.ToDouble(Instance["WinSPRLevel"]), 1);
                ReturnList.Add(Score);
            }
            // Released after the loop because every score has been copied into the list by then.
            Results.Dispose();
            Searcher.Dispose();
            return ReturnList;
        }

        public bool isVista
        {
            get
            {
                // Major version 6 covers Vista and also Windows 7, 8 and 8.1, so this is true on
                // all of them, and false off Windows.
                return Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major == 6;
            }
        }
    }
}

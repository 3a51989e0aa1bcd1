/*
 * Reads and writes lists of color schemes as a binary file: a 32-bit count, then for each scheme
 * its name string followed by 27 colors stored as ARGB integers in a fixed order. The load and
 * save methods must keep that order identical, so a new color has to be added at the same position
 * in both. Loading tries the given path, then an optional second path, and finally falls back to a
 * single scheme built by the cColorScheme("Default") constructor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;

namespace Universal_JukeBox
{
  public static class cColorSchemeHelper
  {
    /// <summary>
    /// Never returns null: every branch ends with either the list read from a file or a one-item
    /// default list. When PathOrg is not null it is tried by calling this method again with null,
    /// so the fallback goes only one level deep.
    /// </summary>
    public static List<cColorScheme> LoadColorSchemes(string Path, string PathOrg)
    {
      Stream TheFile = null;
      BinaryReader Data = null;
      List<cColorScheme> CSs = new List<cColorScheme>();

      try
      {
        if (File.Exists(Path))
        {
          TheFile = File.Open(Path, FileMode.Open);
          Data = new BinaryReader(TheFile);

          int I = 0;
          // A stored count of 0 (or any negative value) skips the loop and returns an empty list
          // rather than the default scheme.
          int ElementCount = Data.ReadInt32();
          for (I = 0; I < ElementCount; I++)
          {
            cColorScheme CS = new cColorScheme();
            CS.SchemeName = Data.ReadString();
            // Color.FromArgb(int) rebuilds the exact color that ToArgb wrote in SaveColorSchemes,
            // alpha included; each read here pairs with the write in the same position there.
            CS.DisplayActiveDotColor = Color.FromArgb(Data.ReadInt32());
            CS.DisplayBackgroundColor = Color.FromArgb(Data.ReadInt32());
            CS.DisplayInActiveDotColor = Color.FromArgb(Data.ReadInt32());
            CS.OscilliscopeCenterLineColor = Color.FromArgb(Data.ReadInt32());
            CS.OscilliscopeLeftLineColor = Color.FromArgb(Data.ReadInt32());
            CS.OscilliscopeRightLineColor = Color.FromArgb(Data.ReadInt32());
            CS.OscilliscopeSeparatorColor = Color.FromArgb(Data.ReadInt32());
            CS.SeekBarBackgroundColor = Color.FromArgb(Data.ReadInt32());
            CS.SeekBarBorderColor = Color.FromArgb(Data.ReadInt32());
            CS.SeekBarElapsedColor = Color.FromArgb(Data.ReadInt32());
            CS.SeekBarWaveFormA = Color.FromArgb(Data.ReadInt32());
            CS.SeekBarWaveFormB = Color.FromArgb(Data.ReadInt32());
            CS.SeekLine = Color.FromArgb(Data.ReadInt32());
            CS.SpectrumBackgroundColor = Color.FromArgb(Data.ReadInt32());
            CS.SpectrumBorderColor = Color.FromArgb(Data.ReadInt32());
            CS.SpectrumColor = Color.FromArgb(Data.ReadInt32());
            CS.VolumeActiveDotColor = Color.FromArgb(Data.ReadInt32());
            CS.VolumeBackground = Color.FromArgb(Data.ReadInt32());
            CS.VolumeBorderColor = Color.FromArgb(Data.ReadInt32());
            CS.VolumeInActiveDotColor = Color.FromArgb(Data.ReadInt32());
            CS.VUBackgroundColor = Color.FromArgb(Data.ReadInt32());
            CS.VUBorderColor = Color.FromArgb(Data.ReadInt32());
            CS.VUMeterLColor = Color.FromArgb(Data.ReadInt32());
            CS.VUMeterRColor = Color.FromArgb(Data.ReadInt32()); 
            
            // These three come after the VU colors in both methods, so files written with this
            // layout keep them last in each record.
            CS.SpectrumColorA = Color.FromArgb(Data.ReadInt32());
            CS.SpectrumColorB = Color.FromArgb(Data.ReadInt32());
            CS.SpectrumColorC = Color.FromArgb(Data.ReadInt32());
          
            CSs.Add(CS);
          }
          return CSs;
        }
        else
        {
          // If this is the main-conf path - try to load the other
          if (PathOrg == null)
          {
            // The error is shown only when there is no further path to try, that is on the
            // fallback call or when the caller passed no second path.
            cErrorHandler.ShowError(new Exception("Unable to locate file \"colorschemes.clr\".\n"), "cSettings", "\n\nTrying to load default!");
          }
          if(PathOrg != null)
          {
            CSs = LoadColorSchemes(PathOrg, null);
          }
          else
          {
            CSs = null;
          }

          // The defaults are not found. Add the default of the application
          // in the collection
          if (CSs != null)
          {
            return CSs;
          }
          
          CSs = new List<cColorScheme>();
          CSs.Add(new cColorScheme("Default"));
          return CSs;
        }
      }
      catch (Exception ex)
      {
        // A truncated or malformed file lands here as an exception such as EndOfStreamException;
        // any schemes already read are dropped and the same fallback as for a missing file is
        // used.
        cErrorHandler.ShowError(ex, "cSettings", "Unable to load color-scheme file, loading default");
        // If this is the main-conf path - try to load the other
        if (PathOrg != null)
        {
          CSs = LoadColorSchemes(PathOrg, null);
        }
        else
        {
          CSs = null;
        }

        // The defaults are not found. Add the default of the application
        // in the collection
        if (CSs != null)
        {
          return CSs;
        }
        
        CSs = new List<cColorScheme>();
        CSs.Add(new cColorScheme("Default"));
        return CSs;
      }
      finally
      {
        // Runs on every exit, including after the fallback call has returned, so the reader and
        // stream are closed however the method ends.
        if (Data != null)
        {
          Data.Close();
        }
        if (TheFile != null)
        {
          TheFile.Close();
        }
      }
    }

    /// <summary>
    /// Used to save color-schemes to a file
    /// </summary>
    /// <param name="Path">the path where to save the file (and the filename)</param>
    public static bool SaveColorSchemes(List<cColorScheme> CSs, string Path)
    {
      Stream TheFile = null;
      BinaryWriter Data = null;
      try
      {
        try
        {
          if (File.Exists(Path))
          {
            // Deleting first matters because FileMode.OpenOrCreate does not truncate: writing a
            // shorter list over a longer file would otherwise leave old bytes after the new data.
            // A failed delete is ignored and the open below decides what happens.
            File.Delete(Path);
          }
        }
        catch { }
        TheFile = File.Open(Path, FileMode.OpenOrCreate);
        Data = new BinaryWriter(TheFile);

        int I = 0;
        // The count goes first so LoadColorSchemes knows how many records to read; e.g. 3 schemes
        // give one count then 3 records of a name plus 27 integers.
        Data.Write(CSs.Count);
        for (I = 0; I < CSs.Count; I++)
        {
          // BinaryWriter writes the string with a length prefix, which is the form
          // BinaryReader.ReadString expects on load.
          Data.Write(CSs[I].SchemeName);
          Data.Write(CSs[I].DisplayActiveDotColor.ToArgb());
          Data.Write(CSs[I].DisplayBackgroundColor.ToArgb());
          Data.Write(CSs[I].DisplayInActiveDotColor.ToArgb());
          Data.Write(CSs[I].OscilliscopeCenterLineColor.ToArgb());
          Data.Write(CSs[I].OscilliscopeLeftLineColor.ToArgb());
          Data.Write(CSs[I].OscilliscopeRightLineColor.ToArgb());
          Data.Write(CSs[I].OscilliscopeSeparatorColor.ToArgb());
          Data.Write(CSs[I].SeekBarBackgroundColor.ToArgb());
          Data.Write(CSs[I].SeekBarBorderColor.ToArgb());
          Data.Write(CSs[I].SeekBarElapsedColor.ToArgb());
          Data.Write(CSs[I].SeekBarWaveFormA.ToArgb());
          Data.Write(CSs[I].SeekBarWaveFormB.ToArgb());
          Data.Write(CSs[I].SeekLine.ToArgb());
          Data.Write(CSs[I].SpectrumBackgroundColor.ToArgb());
          Data.Write(CSs[I].SpectrumBorderColor.ToArgb());
          Data.Write(CSs[I].SpectrumColor.ToArgb());
          Data.Write(CSs[I].VolumeActiveDotColor.ToArgb());
          Data.Write(CSs[I].VolumeBackground.ToArgb());
          Data.Write(CSs[I].VolumeBorderColor.ToArgb());
          Data.Write(CSs[I].VolumeInActiveDotColor.ToArgb());
          Data.Write(CSs[I].VUBackgroundColor.ToArgb());
          Data.Write(CSs[I].VUBorderColor.ToArgb());
          Data.Write(CSs[I].VUMeterLColor.ToArgb());
          Data.Write(CSs[I].VUMeterRColor.ToArgb());

          Data.Write(CSs[I].SpectrumColorA.ToArgb());
          Data.Write(CSs[I].SpectrumColorB.ToArgb());
          Data.Write(CSs[I].SpectrumColorC.ToArgb());
        }
        return true;
      }
      catch (Exception ex)
      {
        cErrorHandler.ShowError(ex, "cColorScheme");
        return false;
      }
      finally
      {
        if (Data != null)
        {
          // Closing the writer flushes its buffered bytes into the file, so the data is complete
          // only after this block has run.
          Data.Close();
        }
        if (TheFile != null)
        {
          TheFile.Close();
        }
      }
    }
  }
}

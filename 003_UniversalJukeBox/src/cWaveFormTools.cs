/*
 * Keeps waveform data in a hidden binary file beside the sound file, with the same name and the
 * extension .uwf. SaveWaveFormData writes a header (title, format version, the sound file's write
 * time, name and size, and the step scale) followed by the levels. LoadWaveFormData reads the same
 * fields in the same order and returns null unless the header still matches the sound file, so a
 * change to one method's field order must be made in the other as well.
 */
using System;
using T = System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;


using System.Drawing.Text;


namespace Universal_JukeBox
{
    public class cWaveFormTools
    {
        private bool disposed;

        /// <summary>
        /// Written as the format version. On load, files with a lower version are rejected and
        /// higher ones are accepted.
        /// </summary>
        public int VersionMatch = 3;

        public delegate void ReadingAudioDataHandler(int Progress, ref bool Cancel);
        public event ReadingAudioDataHandler ReadingAudioData;

        /// <summary>
        /// Returns true whether or not a file existed. It returns false only when deletion throws,
        /// with the message in Err.
        /// </summary>
        public bool RemoveUWF(string SoundFile, ref string Err)
        {
            string FName = "";

            try
            {
                FName = Path.ChangeExtension(SoundFile, ".uwf");
                if (File.Exists(FName))
                {
                    File.Delete(FName);
                    return true;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                Err = ex.Message;
                return false;
            }
        } // RemoveUWF


        //-------------------------------------------------- SAVE
        public bool SaveWaveFormData(string SoundFile, cWaveFormData WaveFormData, bool ReplaceIfExist)
        {
            string FName = "";
            FileStream _outFile = null;
            BinaryWriter _outStream = null;

            try
            {
                FName = Path.ChangeExtension(SoundFile, ".uwf");

                // Deleting first matters: saved files are hidden, and Windows refuses
                // FileMode.Create over an existing hidden file.
                if (File.Exists(FName))
                {
                    if (ReplaceIfExist)
                    {
                        File.Delete(FName);
                    }
                    else
                    {
                        // A true result here does not mean anything was written.
                        return true;
                    }
                }

                _outFile = new FileStream(FName, FileMode.Create, FileAccess.Write);
                _outStream = new BinaryWriter(_outFile);

                // BinaryWriter writes strings length-prefixed, so the reader can skip this title
                // with ReadString.
                _outStream.Write("Universal JukeBox Wave-Form File");

                _outStream.Write(VersionMatch); // Version

                // Ticks are stored raw, and DateTime.MinValue.AddTicks rebuilds the same value on
                // load. DateTime equality compares ticks only, so the Local kind of LastWriteTime
                // does not break the match.
                _outStream.Write(WaveFormData.filemodfied.Ticks);
                _outStream.Write(WaveFormData.filename);
                _outStream.Write(WaveFormData.filesize);

                _outStream.Write(WaveFormData.wScale);



                _outStream.Write(WaveFormData.audiolength);
                _outStream.Write(WaveFormData.globalpeak);

                // Each array is written as its length followed by its shorts, and the loader sizes
                // its arrays from that length.
                _outStream.Write(WaveFormData.peakdata.Length);
                for (int i = 0; i < WaveFormData.peakdata.Length; i++)
                {
                    _outStream.Write(WaveFormData.peakdata[i]);
                }

                _outStream.Write(WaveFormData.weakdata.Length);
                for (int i = 0; i < WaveFormData.weakdata.Length; i++)
                {
                    _outStream.Write(WaveFormData.weakdata[i]);
                }

                File.SetAttributes(FName, FileAttributes.Hidden);

                return true;

            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                // BinaryWriter.Close also closes its stream, so the second Close has nothing left
                // to do.
                if (_outStream != null) { _outStream.Close(); }
                if (_outFile != null) { _outFile.Close(); }
            }
        }


        public cWaveFormData LoadWaveFormData(string SoundFile, double wScale, bool VerifyOnly)
        {
            string FName = "";
            FileStream _inFile = null;
            BinaryReader _inStream = null;
            cWaveFormData _WFData = new cWaveFormData();

            try
            {

                FName = Path.ChangeExtension(SoundFile, ".uwf");
                if (!File.Exists(FName))
                {
                    return null;
                }

                _inFile = new FileStream(FName, FileMode.Open);
                _inStream = new BinaryReader(_inFile);

                // The title is read past but not compared.
                _inStream.ReadString();


                int CompareVersion = _inStream.ReadInt32();
                if (CompareVersion < VersionMatch)
                {
                    return null;
                }

                _WFData.filemodfied = DateTime.MinValue.AddTicks(_inStream.ReadInt64());
                _WFData.filename = _inStream.ReadString();
                _WFData.filesize = _inStream.ReadInt64();

                _WFData.wScale = _inStream.ReadDouble();

                FileInfo _fileinfo = new FileInfo(SoundFile);

                // Each mismatch returns null, checked in this order: size, write time, name
                // (ignoring case), then the exact wScale. The wScale test can succeed because the
                // double is stored bit for bit.
                if (_fileinfo.Length != _WFData.filesize)
                {
                    return null;
                }

                if (_fileinfo.LastWriteTime != _WFData.filemodfied)
                {
                    return null;
                }

                if (_fileinfo.Name.ToLower() != _WFData.filename.ToLower())
                {
                    return null;
                }

                if (_WFData.wScale != wScale)
                {
                    return null;
                }

                // With VerifyOnly, only the header fields are filled, and audiolength, globalpeak
                // and both arrays stay at their defaults.
                if (VerifyOnly)
                {
                    return _WFData;
                }


                _WFData.audiolength = _inStream.ReadInt32();
                _WFData.globalpeak = _inStream.ReadInt16();

                // A truncated or corrupt file makes a read throw, and the catch turns that into
                // null.
                _WFData.peakdata = new short[_inStream.ReadInt32()];

                for (int i = 0; (i < _WFData.peakdata.Length); i++)
                {
                    _WFData.peakdata[i] = _inStream.ReadInt16();
                }

                _WFData.weakdata = new short[_inStream.ReadInt32()];

                for (int i = 0; (i < _WFData.weakdata.Length); i++)
                {
                    _WFData.weakdata[i] = _inStream.ReadInt16();
                }


                return _WFData;
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                if (_inStream != null) { _inStream.Close(); }
                if (_inFile != null) { _inFile.Close(); }
            }

        } // LoadWaveFormData








    }

}

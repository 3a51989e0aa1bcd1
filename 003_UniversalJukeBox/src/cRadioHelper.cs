/*
 * Persists radio station definitions to a binary file and reads them back, with helpers that
 * convert station logos between Bitmap and bytes. SaveRadioStations writes a station count and
 * then, per station, the name, track count, search criteria, a length-prefixed logo (length 0 for
 * none) and three counted string lists. LoadRadioStations must read the fields in exactly that
 * order. cRadioStation is the record both sides use, and Genres supplies genre names.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.OleDb;
using System.ComponentModel;
using System.Drawing;
using System.IO;

namespace Universal_JukeBox
{
    static public class cRadioHelper
    {
        /// <summary>
        /// Genre name strings, the first entry empty.
        /// </summary>
        public static string[] Genres ={ "", "A capella", "Acid", "Acid Jazz", "Acid Punk", "Acoustic", "Alternative", 
		"AlternRock", "Ambient", "Anime", "Avantgarde", "Ballad", "Bass", "Beat", "Bebob", "Big Band", 
		"Black Metal", "Bluegrass", "Blues", "Booty Bass", "BritPop", "Cabaret", "Celtic", "Chamber Music", 
		"Chanson", "Chorus", "Christian Gangsta Rap", "Christian Rap", "Christian Rock", "Classic Rock", 
		"Classical", "Club", "Club House", "Comedy", "Contemporary Christian", "Country", "Crossover", 
		"Cult", "Dance", "Dance Hall", "Darkwave", "Death Metal", "Disco", "Dream", "Drum & Bass", 
		"Drum Solo", "Duet", "Easy Listening", "Electronic", "Ethnic", "Eurodance", "Euro-House", 
		"Euro-Techno", "Fast Fusion", "Folk", "Folk/Rock", "Folklore", "Freestyle", "Funk", "Fusion", 
		"Game", "Gangsta", "Goa", "Gospel", "Gothic", "Gothic Rock", "Grunge", "Hard Rock", "Hardcore", 
		"Heavy Metal", "Hip-Hop", "House", "Humour", "Indie", "Industrial", "Instrumental", 
		"Instrumental Pop", "Instrumental Rock", "Jazz", "Jazz+Funk", "JPop", "Jungle", "Latin", "Lo-Fi", 
		"Meditative", "Merengue", "Metal", "Musical", "National Folk", "Native American", "Negerpunk", 
		"New Age", "New Wave", "Noise", "Oldies", "Opera", "Other", "Polka", "Polsk Punk", "Pop", 
		"Pop/Funk", "Pop-Folk", "Porn Groove", "Power Ballad", "Pranks", "Primus", "Progressive Rock", 
		"Psychadelic", "Psychedelic Rock", "Punk", "Punk Rock", "R&B", "Rap", "Rave", "Reggae", "Retro", 
		"Revival", "Rhythmic Soul", "Rock", "Rock & Roll", "Salsa", "Samba", "Satire", "Showtunes", "Ska", 
		"Slow Jam", "Slow Rock", "Sonata", "Soul", "Sound Clip", "Soundtrack", "Southern Rock", "Space", 
		"Speech", "Swing", "Symphonic Rock", "Symphony", "Synthpop", "Tango", "Techno", "Techno-Industrial", 
		"Terror", "Thrash Metal", "Top 40", "Trailer", "Trance", "Tribal", "Trip-Hop", "Vocal" };
        /// <summary>
        /// Builds a Bitmap from encoded image bytes through a read-only MemoryStream that is left
        /// open, since a Bitmap created from a stream reads from it for its lifetime.
        /// </summary>
        public static Bitmap ByteArrayToImage(byte[] bmpBytes)
        {
            // Convert Byte[] to Bitmap
            MemoryStream ms = new MemoryStream(bmpBytes,false);
            return new Bitmap(ms);
        }
        /// <summary>
        /// Encodes a bitmap through its type converter. A null bitmap yields a single byte 255
        /// rather than an empty array, though SaveRadioStations only calls this for non-null logos.
        /// </summary>
        public static byte[] BitmapToByteArray(Bitmap bmp)
        {
            if (bmp != null)
            {
                return (byte[])TypeDescriptor.GetConverter(bmp).ConvertTo(bmp, typeof(byte[]));
            }
            else
            {
                return new byte[] { 255 };
            }
        }
        /// <summary>
        /// Errors are reported through cErrorHandler and not rethrown; the finally block closes the
        /// writer and stream either way.
        /// </summary>
        public static void SaveRadioStations(List<cRadioStation> RadioStations, string Path)
        {
            Stream stream = null;
            BinaryWriter bw = null;
            try
            {
                try
                {
                    // The old file is deleted first, with failures ignored, because OpenOrCreate
                    // on an existing longer file would otherwise keep its trailing bytes.
                    if (File.Exists(Path))
                    {
                        File.Delete(Path);
                    }
                }
                catch
                {
                }
                stream = File.Open(Path, FileMode.OpenOrCreate);
                bw = new BinaryWriter(stream);
                // Int32 counts precede each repeated part so the reader knows how many items
                // follow; BinaryWriter prefixes each string with its length.
                bw.Write(RadioStations.Count);
                for (int i = 0; i < RadioStations.Count; i++)
                {
                    bw.Write(RadioStations[i].StationName);
                    bw.Write(RadioStations[i].NumberOfTracks);
                    bw.Write(RadioStations[i].SearchCriteria);
                    if (RadioStations[i].StationLogo != null)
                    {
                        byte[] bitmap = cRadioHelper.BitmapToByteArray(RadioStations[i].StationLogo);
                        bw.Write(bitmap.Length);
                        bw.Write(bitmap);
                    }
                    else
                    {
                        // A zero length marks a missing logo, and the reader then skips reading
                        // image bytes.
                        bw.Write(0);
                    }
                    bw.Write(RadioStations[i].Genres.Count);
                    for (int j = 0; j < RadioStations[i].Genres.Count; j++)
                        bw.Write(RadioStations[i].Genres[j]);
                    bw.Write(RadioStations[i].NoWords.Count);
                    for (int j = 0; j < RadioStations[i].NoWords.Count; j++)
                        bw.Write(RadioStations[i].NoWords[j]);
                    bw.Write(RadioStations[i].Years.Count);
                    for (int j = 0; j < RadioStations[i].Years.Count; j++)
                        bw.Write(RadioStations[i].Years[j]);
                }
            }
            catch (Exception E)
            {
                cErrorHandler.ShowError(E, "cSettings::SaveRadioClass");
            }
            finally
            {
                if (bw != null)
                    bw.Close();
                if (stream != null)
                    stream.Close();
            }
        }

        /// <summary>
        /// Returns an empty list when the file doesn't exist, and null when reading fails after the
        /// error is shown, so callers must handle both.
        /// </summary>
        public static List<cRadioStation> LoadRadioStations(string Path)
        {
            Stream stream = null;
            BinaryReader br = null;
            List<cRadioStation> Stations = new List<cRadioStation>();
            try 
            {
                if (File.Exists(Path))
                {
                    stream = File.Open(Path, FileMode.Open);
                    br = new BinaryReader(stream);
                    int StationsCount = br.ReadInt32();
                    for (int i = 0; i < StationsCount; i++)
                    {
                        // Each field is read in the writer's order; reading one out of order would
                        // shift every later read.
                        cRadioStation Station = new cRadioStation();
                        Station.StationName = br.ReadString();
                        Station.NumberOfTracks = br.ReadInt32();
                        Station.SearchCriteria = br.ReadString();
                        // Reads the logo length written by SaveRadioStations. For example, 1200
                        // reads the next 1200 bytes as the image, while 0 leaves StationLogo null.
                        int bitmapCount = br.ReadInt32();
                        if (bitmapCount > 0)
                        {
                            byte[] bitmapbytes = br.ReadBytes(bitmapCount);
                            Station.StationLogo = cRadioHelper.ByteArrayToImage(bitmapbytes);
                        }
                        int GenresCount = br.ReadInt32();
                        for (int j = 0; j < GenresCount; j++)
                            Station.Genres.Add(br.ReadString());
                        int NoWordsCount = br.ReadInt32();
                        for (int j = 0; j < NoWordsCount; j++)
                            Station.NoWords.Add(br.ReadString());
                        int YearsCount = br.ReadInt32();
                        for (int j = 0; j < YearsCount; j++)
                            Station.Years.Add(br.ReadString());
                        Stations.Add(Station);
                    }
                }
                return Stations;
            }
            catch (Exception E)
            {
                cErrorHandler.ShowError(E, "cSettings::LoadRadioStations");
                return null;
            }
            finally
            {
                if (br != null)
                    br.Close();
                if (stream != null)
                    stream.Close();
            }
        }

    }

        /// <summary>
        /// Station record saved by cRadioHelper. Clone copies the logo and the three lists so edits
        /// to a clone leave the original untouched, while strings are shared because they are
        /// immutable.
        /// </summary>
        [Serializable]
        public class cRadioStation : ICloneable
        {
            public String StationName = "";
            public Bitmap StationLogo;
            public List<String> Genres = new List<String>();
            public List<String> NoWords = new List<String>();
            public List<String> Years = new List<String>();
            public String SearchCriteria = "";
            public int NumberOfTracks = 0;
            public Object Clone()
            {
                cRadioStation cloned = new cRadioStation();
                cloned.StationName = StationName;
                // Bitmap.Clone gives an independent image, so disposing one station's logo doesn't
                // affect the other.
                cloned.StationLogo = (StationLogo != null) ? (Bitmap)StationLogo.Clone() : null;
                // Null lists stay null in the copy rather than becoming empty.
                cloned.Genres = (Genres != null) ? new List<String>(Genres) : null;
                cloned.NoWords = (NoWords != null) ? new List<String>(NoWords) : null;
                cloned.Years = (Years != null) ? new List<String>(Years) : null;
                cloned.SearchCriteria = SearchCriteria;
                cloned.NumberOfTracks = NumberOfTracks;
                return cloned;
            }
        }
}

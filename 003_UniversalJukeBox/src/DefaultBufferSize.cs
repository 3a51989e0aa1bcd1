using System.ComponentModel;

namespace Universal_JukeBox
{
    /// <summary>
    /// The buffer sizes a PropertyGrid offers for cFMODDisplay.SpectrumSize and WaveSize. FMOD
    /// takes powers of two for its spectrum and wave data; the spectrum buffer must also be wider
    /// than the picture it is drawn into, so the list starts at 256.
    /// </summary>
    public class DefaultBufferSize : Int32Converter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(new int[] { 256, 512, 1024, 2048, 4096, 8192 });
        }
    }
}

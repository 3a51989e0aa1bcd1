using System.ComponentModel;

namespace Universal_JukeBox
{
    /// <summary>
    /// The values a PropertyGrid offers for cFMODDisplay.SpectrumSeparation: the pixel step
    /// between spectrum bars, which must be at least 1.
    /// </summary>
    public class DefaultSpectrumSeparation : Int32Converter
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
            return new StandardValuesCollection(new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 });
        }
    }
}

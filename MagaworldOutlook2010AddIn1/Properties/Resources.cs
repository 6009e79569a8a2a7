namespace MagaworldOutlook2010AddIn1.Properties
{
    /// <summary>
    /// Risorse dell'add-in: le immagini incorporate nell'assembly.
    /// </summary>
    internal class Resources
    {
        internal static System.Drawing.Bitmap Fornitore
        {
            get { return (System.Drawing.Bitmap)SharedMagazzino.Common.GetImage(typeof(Resources).Assembly, "MagaworldOutlook2010AddIn1.Properties.Fornitore.png"); }
        }
    }
}

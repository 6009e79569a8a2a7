namespace SharedMagazzino
{
    /// <summary>
    /// Shared constants; Access is a mutable static field, not a constant.
    /// </summary>
    public class Constants
    {
        
        /// <summary>
        /// Costante Segno
        /// </summary>
        public const int C_SIGNPOSITIVE = 1;

        /// <summary>
        /// Costante Segno
        /// </summary>
        public const int C_SIGNNEGATIVE = -1;

        /// <summary>
        /// Costante Accesso
        /// </summary>
        static public int Access = 0;

        /// <summary>
        /// Relative folder, resolved against the process working directory.
        /// </summary>
        public const string C_BASEPATHIMAGES = "Images\\";

        public Constants()
        {
        }

    }

}

namespace Common
{
    /// <summary>
    /// Enumerations shared by the card designer
    /// </summary>
    public class Enums
    {
        /// <summary>
        /// Where a control takes its data from
        /// </summary>
        public enum DataSources
        {
            Predefined,
            Database
        }

        public enum OrientationTypes
        {
            Horizontal,
            Vertical
        }

        public enum MagneticFieldTrack
        {
            Track1,
            Track2,
            Track3
        }

        /// <summary>
        /// What an image column holds: a file name or the image's bytes
        /// </summary>
        public enum ImageColumnType
        {
            PathString,
            Bytes
        }
    }
}

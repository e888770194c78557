using System.Collections.Generic;

namespace Common.MagneticStrip
{
    public static class MagneticStripUtils
    {
        /// <summary>
        /// Data of the three tracks: the filter holds one line a track, each read as a text filter
        /// </summary>
        /// <param name="filter"></param>
        /// <param name="dataRow"></param>
        /// <returns></returns>
        public static Dictionary<Enums.MagneticFieldTrack, string> GetTracks(string filter, Dictionary<string, object> dataRow)
        {
            string[] lines = filter.Replace("\r", string.Empty).Split('\n');
            Dictionary<Enums.MagneticFieldTrack, string> tracks = new Dictionary<Enums.MagneticFieldTrack, string>();
            Enums.MagneticFieldTrack[] trackTypes = { Enums.MagneticFieldTrack.Track1, Enums.MagneticFieldTrack.Track2, Enums.MagneticFieldTrack.Track3 };
            for (int i = 0; i < trackTypes.Length; i++)
            {
                tracks[trackTypes[i]] = i < lines.Length ? DataSourceMethods.GetDataFromDataSourceFilterForTextObjects(lines[i], dataRow) : string.Empty;
            }
            return tracks;
        }
    }
}

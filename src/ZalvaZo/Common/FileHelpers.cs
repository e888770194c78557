using System.IO;

namespace ZalvaZo.Common
{
    public static class FileHelpers
    {
        /// <summary>
        /// Content of a file
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static byte[] ReadFileContent(string path)
        {
            return File.ReadAllBytes(path);
        }
    }
}

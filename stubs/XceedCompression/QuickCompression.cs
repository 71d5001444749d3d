// Stand-in for Xceed Compression (Xceed.Compression): the called members, compressing with System.IO.Compression.
using System.IO;
using System.IO.Compression;

namespace Xceed.Compression
{
    public enum CompressionMethod { Deflated = 8 }

    public enum CompressionLevel { Normal = 6 }

    public static class Licenser
    {
        public static string LicenseKey { get; set; }
    }

    public static class QuickCompression
    {
        /// <summary>
        /// Method and level are ignored here and the output is always raw Deflate at the Optimal
        /// level, whereas Xceed applies the method and level passed.
        /// </summary>
        public static byte[] Compress(byte[] buffer, CompressionMethod method, CompressionLevel level)
        {
            using (MemoryStream output = new MemoryStream())
            {
                using (DeflateStream deflate = new DeflateStream(output, System.IO.Compression.CompressionLevel.Optimal))
                    deflate.Write(buffer, 0, buffer.Length);
                return output.ToArray();
            }
        }

        public static byte[] Decompress(byte[] buffer)
        {
            return Decompress(buffer, CompressionMethod.Deflated);
        }

        public static byte[] Decompress(byte[] buffer, CompressionMethod method)
        {
            using (DeflateStream deflate = new DeflateStream(new MemoryStream(buffer), CompressionMode.Decompress))
            using (MemoryStream output = new MemoryStream())
            {
                deflate.CopyTo(output);
                return output.ToArray();
            }
        }
    }
}

// Stand-in for Xceed Compression (Xceed.Compression): the called members, compressing with System.IO.Compression.
using System.IO;
using System.IO.Compression;

namespace Xceed.Compression
{
    public enum CompressionMethod { Stored = 0, Deflated = 8 }

    public enum CompressionLevel { None = 0, Lowest = 1, Normal = 6, Highest = 9 }

    public static class Licenser
    {
        public static string LicenseKey { get; set; }
    }

    public static class QuickCompression
    {
        public static byte[] Compress(byte[] buffer, CompressionMethod method, CompressionLevel level)
        {
            if (method == CompressionMethod.Stored) return (byte[])buffer.Clone();
            using (MemoryStream output = new MemoryStream())
            {
                using (DeflateStream deflate = new DeflateStream(output, level == CompressionLevel.Lowest ? System.IO.Compression.CompressionLevel.Fastest : System.IO.Compression.CompressionLevel.Optimal))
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
            if (method == CompressionMethod.Stored) return (byte[])buffer.Clone();
            using (DeflateStream deflate = new DeflateStream(new MemoryStream(buffer), CompressionMode.Decompress))
            using (MemoryStream output = new MemoryStream())
            {
                deflate.CopyTo(output);
                return output.ToArray();
            }
        }
    }
}

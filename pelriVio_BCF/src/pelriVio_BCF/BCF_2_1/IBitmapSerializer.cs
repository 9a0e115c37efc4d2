using System.IO;

namespace pelriVio.BCF
{
    /// <summary>
    /// Reads and writes the caller's image type, which <see cref="ViewPoint.SnapshotImage"/> then holds.
    /// </summary>
    public interface IBitmapSerializer
    {
        object ReadBitmap(Stream stream);

        void WriteBitmap(object bitmap, Stream stream);
    }
}

/*
 * Plain holder for a file's bytes, its file name and a name.
 */
namespace pelriVio.BCF.Entities {
    public class BinaryFile {
        public byte[] Data { get; set; }

        public string Filename { get; set; }

        public string Name { get; set; }
    }
}

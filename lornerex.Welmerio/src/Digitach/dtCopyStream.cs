/*
 * Collects the bytes a reader consumes from a source stream: Start clears the buffer and marks the
 * source position, and each Copy appends what was read since the mark.
 */
using System.IO;

namespace lornerex.Welmerio.Digitach
{
    public class dtCopyStream:MemoryStream
    {
        long startpos;

        public void Start(Stream sourcestream)
        {
            this.SetLength(0);
            startpos = sourcestream.Position;
        }

        /// <summary>
        /// Rewinds the source to the mark, copies up to the current position and moves the mark
        /// there; for example, mark 40 and position 70 append 30 bytes.
        /// </summary>
        public void Copy(Stream sourcestream)
        {
            var thepos = sourcestream.Position;
            sourcestream.Position = startpos;
            dtDigitachUtils.dtStreamCopy(this, sourcestream, (int)(thepos - startpos));
            startpos = thepos;
        }

        public byte[] Data
        {
            get
            {
                return this.ToArray();
            }
        }
    }
}

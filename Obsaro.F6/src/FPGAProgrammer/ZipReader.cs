using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace Obsaro.F6.FPGAProgrammer
{
    /// <summary>
    /// Reads a zip archive's central directory once, when constructed, and then pulls entries out
    /// by name. The file stays open until Close is called.
    /// </summary>
    internal class ZipReader
    {
        private class FileEntry
        {
            public string name;
            public uint offset;
            public uint size;
            public uint csize;
            public ushort compmethod;

            public FileEntry(string n, uint offs, uint sz, uint csz, ushort cmeth)
            {
                name = n;
                offset = offs;
                size = sz;
                csize = csz;
                compmethod = cmeth;
            }
        }

        private BinaryReader br;

        private List<FileEntry> entries;

        public ZipReader(string Filename)
        {
            // The stream opened here is held in br for the life of the object, and GetFile reads
            // from it.
            br = new BinaryReader(File.Open(Filename, FileMode.Open));
            entries = ReadDir(br);
        }

        public void Close()
        {
            br.Close();
            br = null;
            entries = null;
        }

        /// <summary>
        /// Scans backward from the end of the file for the end-of-central-directory signature
        /// 0x06054b50. The 11-byte window steps back 8 bytes each pass. Returns null if the start of
        /// the file is reached without a match.
        /// </summary>
        private List<FileEntry> ReadDir(BinaryReader br)
        {
            byte[] buff = new byte[4096];
            int i;
            int pos;

            bool found = false;
            bool beginning = false;

            // Starts 4 bytes before the end, so the first read gets only those last 4 bytes.
            br.BaseStream.Seek(-4, SeekOrigin.End);

            while (true)
            {
                // We have to prevent infinite loops, so if we get to the beginning of the file and don't find the signature, exit the loop.
                if (br.BaseStream.Position < 8)
                {
                    beginning = true;
                }

                // pos holds the number of bytes actually read. It is used below to rewind from the
                // end of the window to the signature.
                pos = br.Read(buff, 0, 11);

                for (i = 0; i <= pos - 4; i++)
                {
                    if (BitConverter.ToUInt32(buff, i) == 0x06054b50)
                    {
                        found = true;
                        break;
                    }
                }

                if(found || beginning)
                {
                    break;
                }

                // The read moved forward by pos, so seeking back pos + 8 puts the next window 8 bytes
                // before the previous one.
                br.BaseStream.Seek(-(pos + 8), SeekOrigin.Current);
            }
            
            if (!found)
            {
                return null;
            }


            // Moves back from the end of the read window to the matched offset. For example, a
            // match at i=3 after an 8-byte read seeks back 5.
            br.BaseStream.Seek(i - pos, SeekOrigin.Current);
           
            if (br.Read(buff, 0, 22) != 22)
            {
                throw new InvalidDataException();
            }

            // In the end record, the central directory size is at offset 12 and its start offset
            // is at offset 16.
            uint dirSize = BitConverter.ToUInt32(buff, 12);
            uint dirOffset = BitConverter.ToUInt32(buff, 16);

            // The sum is done in long so that two large uint values cannot wrap around.
            if ((long)dirOffset + dirSize > br.BaseStream.Length)
            {
                throw new InvalidDataException();
            }

            // We now have the size of the directory and the location of the start of the directory. Read the whole thing into memory.
            byte[] gmd = new byte[dirSize];
            br.BaseStream.Seek(dirOffset, SeekOrigin.Begin);
            if (br.Read(gmd, 0, gmd.Length) != gmd.Length)
            {
                throw new InvalidDataException();
            }

            return ParseDir(gmd);
        }

        /// <summary>
        /// entries is null after Close.
        /// </summary>
        public string[] Directory()
        {
            return (from a in entries
                    select a.name).ToArray();
        }

        public byte[] GetFile(string Filename)
        {
            // SingleOrDefault throws if two entries share a name. It returns null when there is no
            // match, which the caller then sees.
            var finfo = (from a in entries
                         where a.name == Filename
                         select a).SingleOrDefault();
            if (finfo == null)
            {
                return null;
            }
            return Decompress(finfo, br);
        }

        /// <summary>
        /// The 30-byte local header is read again here. Its own name length (offset 26) and extra
        /// length (offset 28) decide where the data starts, and these can differ from the central
        /// directory's values.
        /// </summary>
        private byte[] Decompress(FileEntry fe, BinaryReader br)
        {
            byte[] fileheader = new byte[30];
            long streamLength = br.BaseStream.Length;

            if ((long)fe.offset + fileheader.Length > streamLength)
            {
                throw new InvalidDataException();
            }

            br.BaseStream.Seek(fe.offset, SeekOrigin.Begin);
            if (br.Read(fileheader, 0, fileheader.Length) != fileheader.Length)
            {
                throw new InvalidDataException();
            }

            // Example: header at 100 with a 10-byte name and no extra field gives data at
            // 100+30+10 = 140.
            long dataStart = (long)fe.offset + fileheader.Length
                             + BitConverter.ToUInt16(fileheader, 26) + BitConverter.ToUInt16(fileheader, 28);

            // Deflate cannot expand data by more than a factor of 1032; stored data is not expanded at all.
            if (dataStart + fe.csize > streamLength
                || (fe.compmethod == 0 && fe.size > fe.csize)
                || (fe.compmethod != 0 && (long)fe.size > (long)fe.csize * 1032))
            {
                throw new InvalidDataException();
            }

            byte[] compressed = new byte[fe.csize];
            byte[] uncompressed = new byte[fe.size];

            // After the header read the stream sits at offset+30, so skipping the two lengths
            // lands on dataStart.
            br.BaseStream.Seek(BitConverter.ToUInt16(fileheader,26) + BitConverter.ToUInt16(fileheader,28), SeekOrigin.Current);
            
            // Any nonzero method is decoded as deflate.
            if(fe.compmethod != 0)
            {
                DeflateStream ds = new DeflateStream(br.BaseStream,
                                                     CompressionMode.Decompress);
                int total = 0, n;
                while (total < uncompressed.Length
                       && (n = ds.Read(uncompressed, total, uncompressed.Length - total)) > 0)
                {
                    total += n;
                }
                if (total < uncompressed.Length)
                {
                    throw new InvalidDataException();
                }
            }
            else
            {
                br.Read(uncompressed, 0, uncompressed.Length);
            }

            return uncompressed;
        }

        /// <summary>
        /// Central directory entry fields used: method at 10, compressed size at 20, uncompressed
        /// size at 24, name length at 28, local header offset at 42. Names are decoded as ASCII.
        /// </summary>
        private List<FileEntry> ParseDir(byte[] centraldir)
        {
            int ptr = 0;
            ushort len;
            List<FileEntry> lfe = new List<FileEntry>();

            // The fixed-size part of the header is 46 bytes long
            while (ptr < centraldir.Length)
            {
                if (centraldir.Length - ptr < 46)
                {
                    throw new InvalidDataException();
                }

                len = BitConverter.ToUInt16(centraldir, ptr + 28);

                // Only the name is checked to fit. The extra and comment lengths just advance ptr,
                // and the while test ends the loop if ptr overruns.
                if (centraldir.Length - ptr - 46 < len)
                {
                    throw new InvalidDataException();
                }

                lfe.Add(new FileEntry(Encoding.ASCII.GetString(centraldir, ptr + 46, len),
                                      BitConverter.ToUInt32(centraldir, ptr + 42),
                                      BitConverter.ToUInt32(centraldir, ptr + 24),
                                      BitConverter.ToUInt32(centraldir, ptr + 20),
                                      BitConverter.ToUInt16(centraldir, ptr + 10)));
                
                // Fixed header + Length of filename + length of extra info + length of comment.
                ptr += 46 + len 
                         + BitConverter.ToUInt16(centraldir, ptr + 30)
                         + BitConverter.ToUInt16(centraldir, ptr + 32);
            }

            return lfe;
        }
    }
}

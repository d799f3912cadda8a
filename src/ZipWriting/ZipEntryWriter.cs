/*
 * Writes a zip archive to a base stream one entry at a time. PutNextEntry writes the local header
 * and picks the route for the data. Write sends bytes through the deflater, straight to the base
 * stream, or through a BZip2 stream, and updates a CRC and a byte count. CloseEntry settles the
 * CRC and sizes, either by seeking back into the header or by appending a data descriptor. Closed
 * entries are kept in a list, and Finish writes the central directory and end record from it;
 * archiveOffset tracks bytes written so the offsets come out right.
 */
using System;
using System.IO;
using ProcessMemory;

namespace ZipWriting
{
    using ICSharpCode.SharpZipLib.BZip2;
    using ICSharpCode.SharpZipLib.Checksum;
    using ICSharpCode.SharpZipLib.Zip;
    using ICSharpCode.SharpZipLib.Zip.Compression;
    using ICSharpCode.SharpZipLib.Zip.Compression.Streams;

    internal class ZipEntryWriter : DeflaterOutputStream
    {
        /// <summary>
        /// Written as the version fields of local and central headers: the first for Stored
        /// entries, the second for Deflated and BZip2 entries.
        /// </summary>
        private const int VersionNeededStored      = 10;
        private const int VersionNeededCompressed  = 20;

        public const int StoredMethod           = (int) CompressionMethod.Stored;
        public const int DeflatedMethod          = (int) CompressionMethod.Deflated;
        public const int BZip2Method           = (int) CompressionMethod.BZip2;

        /// <summary>
        /// Entry whose data is being written. It is null between CloseEntry and the next
        /// PutNextEntry, which Write and CloseEntry check.
        /// </summary>
        private ZipEntry currentEntry;
        private Streams.ForwardingStream bzipOutput;
        private Stream bzipStream;
        private CompressionMethod currentMethod;
        /// <summary>
        /// Count of uncompressed bytes passed to Write for the current entry, later compared with
        /// or stored as the entry's Size.
        /// </summary>
        private int entrySize;
        /// <summary>
        /// Bytes written to the archive so far by headers, data and descriptors. It becomes each
        /// entry's Offset and, in Finish, the start of the central directory.
        /// </summary>
        private int archiveOffset;
        /// <summary>
        /// True while the current local header holds zero placeholders that CloseEntry must
        /// overwrite at headerPatchPosition.
        /// </summary>
        private bool patchEntryHeader;
        /// <summary>
        /// Closed entries in write order, kept for the central directory. Finish sets it to null,
        /// which marks the archive as finished.
        /// </summary>
        private System.Collections.ArrayList entries   = new System.Collections.ArrayList();
        private Crc32 crc                   = new Crc32();
        private byte[] zipComment             = new byte[0];

        private int defaultMethod            = (int) CompressionMethod.Deflated;

        private long headerPatchPosition = -1;

        /// <summary>
        /// The true argument makes the deflater emit raw deflate data without a zlib header or
        /// trailer, which is the form zip entries hold.
        /// </summary>
        public ZipEntryWriter(Stream baseOutputStream)
            : base(baseOutputStream, new Deflater(Deflater.DEFAULT_COMPRESSION, true))
        {
        }

        public void SetComment(string comment)
        {
            byte[] commentBytes = ZipConstants.ConvertToArray(comment);

            // The end record stores the comment length in 16 bits, so 65535 bytes is the most that
            // fits.
            if (commentBytes.Length > 0xffff)
            {
                throw new ArgumentException(ProcessPatcher.DecryptString(20208));
            }
            
            zipComment = commentBytes;
        }

        public void SetDefaultMethod(int method)
        {
            // Only the three methods this class can write are accepted. Anything else throws and
            // leaves the previous default in place.
            switch(method)
            {
                case (int) CompressionMethod.Stored:
                case (int) CompressionMethod.Deflated:
                case (int) CompressionMethod.BZip2:
                    defaultMethod = method;
                    break;

                default:
                    throw new ArgumentException(ProcessPatcher.DecryptString(20246));
            }
        }

        public void SetLevel(int level)
        {
            // Affects Deflated entries only, since Stored and BZip2 data bypass the deflater.
            deflater_.SetLevel(level);
        }

        /// <summary>
        /// Writes the low 16 bits little-endian, as zip fields require: 0x1234 goes out as 0x34
        /// then 0x12, and higher bits are dropped.
        /// </summary>
        private void WriteShort(int value)
        {
            baseOutputStream_.WriteByte((byte) (value & 0xff));
            baseOutputStream_.WriteByte((byte) ((uint) value >> 8));
        }

        private void WriteInt(int value)
        {
            // Two little-endian halves: 0x11223344 is written as 44 33 22 11.
            WriteShort(value);
            WriteShort((value >> 16));
        }

        private void WriteLong(long value)
        {
            // Low 32 bits first, then high 32 bits, keeping little-endian order across all eight
            // bytes.
            WriteInt((int) (value & 0xffffffff));
            WriteInt((int) (value >> 32));
        }

        public void PutNextEntry(ZipEntry entry)
        {
            // A null list means Finish has already written the central directory, so no entry may
            // follow.
            if (entries == null)
            {
                throw new InvalidOperationException(ProcessPatcher.DecryptString(20292));
            }

            if (currentEntry != null)
            {
                // An open entry is closed first so its sizes and CRC are settled before the new
                // header starts.
                CloseEntry();
            }

            CompressionMethod method = entry.CompressionMethod;
            int flags = 0;
            switch(method)
            {
                // Stored data gets no data descriptor, so both sizes and the CRC must be known up
                // front and the sizes must match. For example, CompressedSize 100 with Size -1
                // sets Size to 100, while Size 100 with CompressedSize 90 throws.
                case CompressionMethod.Stored:
                    if (entry.CompressedSize >= 0)
                    {
                        if (entry.Size < 0)
                        {
                            entry.Size = entry.CompressedSize;
                        }
                        else if (entry.Size != entry.CompressedSize)
                        {
                            throw new ZipException(ProcessPatcher.DecryptString(20352));
                        }
                    }
                    else
                    {
                        entry.CompressedSize = entry.Size;
                    }

                    if (entry.Size < 0)
                    {
                        throw new ZipException(ProcessPatcher.DecryptString(20440));
                    }
                    else if (entry.Crc < 0)
                    {
                        throw new ZipException(ProcessPatcher.DecryptString(20506));
                    }
                    break;

                case CompressionMethod.BZip2:
                    // Any unknown value means the header must be completed later, which is marked
                    // by the Descriptor flag. Fully known values let the header be written
                    // complete.
                    if ((entry.CompressedSize < 0) || (entry.Size < 0) || (entry.Crc < 0))
                    {
                        flags |= (int) GeneralBitFlags.Descriptor;
                    }
                    break;

                case CompressionMethod.Deflated:
                    if ((entry.CompressedSize < 0) || (entry.Size < 0) || (entry.Crc < 0))
                    {
                        flags |= (int) GeneralBitFlags.Descriptor;
                    }
                    break;
            }

            // Flags are rebuilt from scratch, so any flags already on the entry are replaced.
            // Offset records where this local header begins.
            entry.Flags = flags;
            entry.Offset = archiveOffset;
            entry.CompressionMethod = method;
            currentMethod = method;

            WriteInt(ZipConstants.LOCSIG);
            WriteShort(((method == CompressionMethod.Stored) ? VersionNeededStored : VersionNeededCompressed));

            // The Descriptor flag means CRC and sizes were not known when the header was written.
            // On a seekable stream the header is written with the bit cleared, and CloseEntry
            // later overwrites the zeros. Otherwise the bit stays set and a data descriptor
            // follows the data.
            if ((flags & (int) GeneralBitFlags.Descriptor) == 0)
            {
                WriteShort(flags);
                WriteShort((byte) method);
                WriteInt((int) entry.DosTime);

                // All three values are known here, so the header is complete and CloseEntry only
                // checks them.
                WriteInt((int) entry.Crc);
                WriteInt((int) entry.CompressedSize);
                WriteInt((int) entry.Size);
            }
            else
            {
                if (baseOutputStream_.CanSeek)
                {
                    patchEntryHeader = true;
                    WriteShort((short)(flags & ~(int) GeneralBitFlags.Descriptor));
                }
                else
                {
                    patchEntryHeader = false;
                    WriteShort(flags);
                }
                WriteShort((byte) entry.CompressionMethod);
                WriteInt((int) entry.DosTime);

                // Marks where CRC, compressed size and size go, so CloseEntry can seek back here
                // and overwrite the three zero placeholders written below. Only a stream that can
                // seek is asked for its position.
                if (patchEntryHeader)
                {
                    headerPatchPosition = baseOutputStream_.Position;
                }
                WriteInt(0);
                WriteInt(0);
                WriteInt(0);
            }

            // Name and extra-data lengths are 16-bit header fields, hence the 0xffff limits. A
            // null ExtraData is written as empty.
            byte[] nameBytes = ZipConstants.ConvertToArray(entry.Name);

            if (nameBytes.Length > 0xffff)
            {
                throw new ZipException(ProcessPatcher.DecryptString(20570));
            }

            byte[] extraBytes = entry.ExtraData;

            if (extraBytes == null)
            {
                extraBytes = new byte[0];
            }

            if (extraBytes.Length > 0xffff)
            {
                throw new ZipException(ProcessPatcher.DecryptString(20602));
            }

            WriteShort(nameBytes.Length);
            WriteShort(extraBytes.Length);
            
            baseOutputStream_.Write(nameBytes, 0, nameBytes.Length);
            baseOutputStream_.Write(extraBytes, 0, extraBytes.Length);

            // Moves past the fixed header plus the variable parts: a 5-byte name with no extra
            // data adds LOCHDR + 5.
            archiveOffset += ZipConstants.LOCHDR + nameBytes.Length + extraBytes.Length;

            currentEntry = entry;

            // Each entry starts with a fresh CRC and byte count. The deflater is reset so its
            // TotalOut, read in CloseEntry, covers only this entry. BZip2 gets a new stream
            // because the previous one was closed.
            crc.Reset();
            if (method == CompressionMethod.Deflated)
            {
                deflater_.Reset();
            }
            else if (method == CompressionMethod.BZip2)
            {
                // CloseEntry measures the BZip2 output by the bytes that pass on to the base
                // stream, which need not know its position.
                bzipOutput = new Streams.ForwardingStream(baseOutputStream_);
                bzipStream = new BZip2OutputStream(bzipOutput);
            }
            entrySize = 0;
        }

        public void CloseEntry()
        {
            if (currentEntry == null)
            {
                throw new InvalidOperationException(ProcessPatcher.DecryptString(20646));
            }

            int compressedSize = 0;

            if (currentMethod == CompressionMethod.Deflated)
            {
                // Finishing flushes the remaining deflate output to the base stream, so TotalOut
                // is the full compressed length.
                base.Finish();
                compressedSize = (int) deflater_.TotalOut;
            }
            else if (currentMethod == CompressionMethod.BZip2)
            {
                bzipStream.Close();
                bzipStream = null;

                // The BZip2 stream is closed first so its last block is out before the count is
                // read.
                compressedSize = (int) bzipOutput.Written;
            }
            else
            {
                // Stored data is written unchanged, so its compressed size equals the uncompressed
                // count.
                compressedSize = entrySize;
            }

            long position;

            // Size, compressed size and CRC are each filled in if unknown (negative) or checked if
            // given. An entry declared with Size 100 that received 90 bytes throws with both
            // numbers.
            if (currentEntry.Size < 0)
            {
                currentEntry.Size = entrySize;
            }
            else if (currentEntry.Size != entrySize)
            {
                throw new ZipException(ProcessPatcher.DecryptString(20676) + entrySize + ProcessPatcher.DecryptString(20698) + currentEntry.Size);
            }

            if (currentEntry.CompressedSize < 0)
            {
                currentEntry.CompressedSize = compressedSize;
            }
            else if (currentEntry.CompressedSize != compressedSize)
            {
                throw new ZipException(ProcessPatcher.DecryptString(20736) + compressedSize + ProcessPatcher.DecryptString(20780) + currentEntry.CompressedSize);
            }

            if (currentEntry.Crc < 0)
            {
                currentEntry.Crc = crc.Value;
            }
            else if (currentEntry.Crc != crc.Value)
            {
                throw new ZipException(ProcessPatcher.DecryptString(20818) + crc.Value + ProcessPatcher.DecryptString(20838) + currentEntry.Crc);
            }

            // The entry's data now ends at archiveOffset, which is where the next local header
            // will start.
            archiveOffset += compressedSize;

            // Only entries whose header lacked values reach here. Stored entries never carry the
            // Descriptor flag, since PutNextEntry set their flags to zero.
            if ((currentMethod != CompressionMethod.Stored) && ((currentEntry.Flags & (int) GeneralBitFlags.Descriptor) != 0))
            {
                if (patchEntryHeader)
                {
                    // Cleared so the central directory flags match the local header, which was
                    // written without the Descriptor flag.
                    currentEntry.Flags &= ~(int) GeneralBitFlags.Descriptor;

                    // The end position is saved so writing resumes after the data once the three
                    // header fields are overwritten. archiveOffset is unchanged because no bytes
                    // are added.
                    position = baseOutputStream_.Position;
                    baseOutputStream_.Seek(headerPatchPosition, SeekOrigin.Begin);

                    WriteInt((int) currentEntry.Crc);
                    WriteInt((int) currentEntry.CompressedSize);
                    WriteInt((int) currentEntry.Size);

                    baseOutputStream_.Seek(position, SeekOrigin.Begin);
                    patchEntryHeader = false;
                }
                else
                {
                    // On a stream that cannot seek, a descriptor of signature, CRC and both sizes
                    // follows the data, and its EXTHDR bytes count toward archiveOffset.
                    WriteInt((int) ZipConstants.EXTSIG);
                    
                    WriteInt((int) currentEntry.Crc);
                    WriteInt((int) currentEntry.CompressedSize);
                    WriteInt((int) currentEntry.Size);

                    archiveOffset += ZipConstants.EXTHDR;
                }

            }

            // Kept in write order so Finish can emit matching central directory records.
            entries.Add(currentEntry);
            currentEntry = null;
        }

        /// <summary>
        /// Writes bytes to the current zip entry.
        /// </summary>
        /// <exception cref="InvalidOperationException">
        /// No entry is active.
        /// </exception>
        public override void Write(byte[] buffer, int offset, int count)
        {
            if (currentEntry == null)
            {
                throw new InvalidOperationException(ProcessPatcher.DecryptString(20876));
            }

            switch(currentMethod)
            {
                case CompressionMethod.Deflated:
                    // The inherited deflater compresses the bytes and writes them on to the base
                    // stream.
                    base.Write(buffer, offset, count);
                    break;

                case CompressionMethod.Stored:
                    baseOutputStream_.Write(buffer, offset, count);
                    break;

                case CompressionMethod.BZip2:
                    bzipStream.Write(buffer, offset, count);
                    break;
            }

            // CRC and entrySize track the uncompressed input whatever the method, since those are
            // the values the headers record.
            crc.Update(new ArraySegment<byte>(buffer, offset, count));
            entrySize += count;
        }

        public override void Finish()
        {
            // Returns at once on a second call, because the first call set entries to null.
            if (entries == null)
            {
                return;
            }

            if (currentEntry != null)
            {
                CloseEntry();
            }

            int entryCount = 0;
            int centralSize = 0;

            // Each central record repeats the local header's fields and adds the comment, the
            // attributes and the local header's offset. The version is written twice, as version
            // made by and version needed.
            foreach (ZipEntry entry in entries)
            {
                CompressionMethod method = entry.CompressionMethod;
                WriteInt((int) ZipConstants.CENSIG);
                WriteShort(((method == CompressionMethod.Stored) ? VersionNeededStored : VersionNeededCompressed));
                WriteShort(((method == CompressionMethod.Stored) ? VersionNeededStored : VersionNeededCompressed));

                // The Encrypted flag is added here only, so the local header was written without
                // it.
                if (entry.IsCrypted)
                {
                    entry.Flags |= (int) GeneralBitFlags.Encrypted;
                }

                WriteShort(entry.Flags);
                WriteShort((short) method);
                WriteInt((int) entry.DosTime);
                WriteInt((int) entry.Crc);
                WriteInt((int) entry.CompressedSize);
                WriteInt((int) entry.Size);

                byte[] nameBytes = ZipConstants.ConvertToArray(entry.Name);

                if (nameBytes.Length > 0xffff)
                {
                    throw new ZipException(ProcessPatcher.DecryptString(20908));
                }

                byte[] extraBytes = entry.ExtraData;

                if (extraBytes == null)
                {
                    extraBytes = new byte[0];
                }

                // A null comment is written as empty, and its length shares the 16-bit limit of
                // the other variable fields.
                string comment = entry.Comment;
                byte[] commentBytes = (comment != null) ? ZipConstants.ConvertToArray(comment) : 
                    new byte[0];

                if (commentBytes.Length > 0xffff)
                {
                    throw new ZipException(ProcessPatcher.DecryptString(20940));
                }

                WriteShort(nameBytes.Length);
                WriteShort(extraBytes.Length);
                WriteShort(commentBytes.Length);
                WriteShort(0);   // disk number
                WriteShort(0);   // internal file attributes
                
                WriteInt(0);   // external file attributes
                WriteInt((int) entry.Offset);

                baseOutputStream_.Write(nameBytes, 0, nameBytes.Length);
                baseOutputStream_.Write(extraBytes, 0, extraBytes.Length);
                baseOutputStream_.Write(commentBytes, 0, commentBytes.Length);

                entryCount++;
                // Summed so the end record can give the directory's length: fixed CENHDR bytes
                // plus name, extra and comment for each entry.
                centralSize += ZipConstants.CENHDR + nameBytes.Length + extraBytes.Length + commentBytes.Length;
            }

            // The end record holds disk numbers of 0, the entry count for this disk and in total
            // (cast to 16 bits), and the directory's size and start. The start is archiveOffset,
            // since the directory directly follows the last entry.
            WriteInt((int) ZipConstants.ENDSIG);
            WriteShort(0);
            WriteShort(0);
            WriteShort((short) entryCount);
            WriteShort((short) entryCount);
            WriteInt(centralSize);
            WriteInt(archiveOffset);
            WriteShort(zipComment.Length);
            baseOutputStream_.Write(zipComment, 0, zipComment.Length);

            baseOutputStream_.Flush();
            
            // Marks the archive finished: PutNextEntry then throws and Finish returns.
            entries = null;
        }

    }
}

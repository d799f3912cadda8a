/*
 * Reads the serial number of a physical drive, chosen by index, through the Windows SMART driver
 * interface. GetSerialNumber first opens the device. It then asks the driver for its version and
 * device map, and sends an IDENTIFY command chosen from that map. Finally it decodes the serial
 * number field of the returned 512-byte block. The nested structs mirror the native input and
 * output layouts that DeviceIoControl marshals, and the handle is closed before each return that
 * follows a successful open.
 */
using System;
using ProcessMemory;
using System.Text;
using System.Runtime.InteropServices;

namespace DriveSerial
{
    internal class DriveIdentifier
    {
        /// <summary>
        /// Win32 access, share and disposition values for CreateFile; GetSerialNumber passes the
        /// same numbers as literals.
        /// </summary>
        private const uint GenericRead = 0x80000000;
        private const uint GenericWrite = 0x40000000;
        private const uint FileShareRead = 1;
        private const uint FileShareWrite = 2;
        private const uint OpenExisting = 3;
        /// <summary>
        /// CreateFile's failure value, seen as a 32-bit handle.
        /// </summary>
        private const uint InvalidHandleValue = uint.MaxValue;
        /// <summary>
        /// Control codes for the driver version query and the receive-drive-data request; the
        /// identify values are the ATAPI and ATA IDENTIFY opcodes, each reading a 512-byte block.
        /// </summary>
        private const uint DfpGetVersion = 0x74080;
        private const int IdeAtapiIdentify = 0xa1;
        private const int IdeAtaIdentify = 0xec;
        private const int IdentifyBufferSize = 0x200;
        private const uint DfpReceiveDriveData = 0x7C088;

        /// <summary>
        /// Overload that sends a command block and receives the output block holding the identify
        /// data.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "DeviceIoControl")]
        private static extern int DeviceIoControl(uint p0, uint p1,
        ref SendCommandInput p2, int p3, ref SendCommandOutput p4,
        int p5, ref uint p6, int p7);
        [DllImport("kernel32.dll", EntryPoint = "CloseHandle")]
        private static extern int CloseHandle(uint p0);
        [DllImport("kernel32.dll", EntryPoint = "CreateFile")]
        private static extern uint CreateFile(string p0, uint p1,
        uint p2, int p3, uint p4, uint p5, int p6);
        /// <summary>
        /// Overload for the version query, which takes no input buffer, so the input pointer and
        /// size are passed as zero.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "DeviceIoControl")]
        private static extern int DeviceIoControl(uint p0, uint p1,
        int p2, int p3, ref DriveVersionInfo p4,
        int p5, ref uint p6, int p7);
        /// <summary>
        /// Returns the trimmed serial, or an empty string when the device can't be opened, the
        /// version query fails or reports an empty drive map, or the identify request fails; non-NT
        /// platforms raise NotSupportedException.
        /// </summary>
        public static string GetSerialNumber(byte driveIndex)
        {
            OperatingSystem osVersion = Environment.OSVersion;
            if (osVersion.Platform != PlatformID.Win32NT)
                throw new NotSupportedException(ProcessPatcher.DecryptString(72396));
            string devicePath = ProcessPatcher.DecryptString(72440) + driveIndex;
            // Opens the device with read and write access, shared read and write, and the
            // open-existing disposition.
            uint handle = CreateFile(devicePath, 0x80000000 | 0x40000000, 3, 0, 3, 0, 0);
            if (handle == uint.MaxValue)
                return "";

            DriveVersionInfo versionInfo = new DriveVersionInfo();
            uint bytesReturned = 0;

            // The version query must succeed and report at least one device in DriveMap before any
            // command is sent.
            if (DeviceIoControl(handle, 0x74080, 0, 0, ref versionInfo, Marshal.SizeOf(versionInfo), ref bytesReturned, 0) != 0 && versionInfo.DriveMap > 0)
            {
                // Shift binds before &, so this tests bit 4 of DriveMap shifted right by the
                // index: for index 1 and map 0x22 it yields 0x11 & 0x10 = 0x10 and picks ATAPI
                // identify 0xA1; otherwise ATA identify 0xEC is used.
                byte identifyCommand = (byte)((versionInfo.DriveMap >> driveIndex & 0x10) != 0 ? IdeAtapiIdentify : IdeAtaIdentify);
                SendCommandInput input = new SendCommandInput();
                SendCommandOutput output = new SendCommandOutput();
                // Requests one 512-byte sector of identify data.
                input.BufferSize = 0x200;
                input.TaskFile.Features = 0;
                input.TaskFile.SectorCount = 1;
                input.TaskFile.CylinderLow = 0;
                input.TaskFile.CylinderHigh = 0;
                // Device/head register: 0xA0 with bit 4 taken from the index's low bit, so even
                // indexes give 0xA0 and odd ones give 0xB0.
                input.TaskFile.DriveHead = (byte)(0xa0 | (driveIndex & 1) << 4);
                input.TaskFile.Command = identifyCommand;
                input.DriveNumber = driveIndex;

                if (DeviceIoControl(handle, 0x7C088, ref input, Marshal.SizeOf(input), ref output, Marshal.SizeOf(output), ref bytesReturned, 0) != 0)
                {
                    StringBuilder builder = new StringBuilder();
                    // Identify bytes 20 to 39 hold the 20-character serial as 16-bit words whose
                    // first character sits in the high byte, so each pair is appended swapped; ten
                    // iterations give 20 characters.
                    for (int i = 20; i < 40; i += 2)
                    {
                        builder.Append((char)output.Buffer[i + 1]);
                        builder.Append((char)output.Buffer[i]);
                    }
                    CloseHandle(handle);
                    // Trim strips the spaces that pad serials shorter than the field.
                    return builder.ToString().Trim();
                }
            }

            CloseHandle(handle);
            return "";
        }

        /// <summary>
        /// The eight ATA register values sent with the command, in the order the native block lays
        /// them out.
        /// </summary>
        private struct AtaTaskFile
        {
            public byte Features;
            public byte SectorCount;
            public byte SectorNumber;
            public byte CylinderLow;
            public byte CylinderHigh;
            public byte DriveHead;
            public byte Command;
            public byte Reserved;
        }
        /// <summary>
        /// Layout of the 512-byte IDENTIFY response, including the 20-byte serial, 8-byte firmware
        /// and 40-byte model fields.
        /// </summary>
        private struct IdentifyDeviceData
        {
            public ushort GeneralConfiguration;
            public ushort NumberOfCylinders;
            public ushort Reserved2;
            public ushort NumberOfHeads;
            public ushort Retired3;
            public ushort Retired4;
            public ushort SectorsPerTrack;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public ushort[] VendorUnique;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public string SerialNumber;
            public ushort Retired5;
            public ushort Retired6;
            public ushort BufferType;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string FirmwareRevision;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string ModelNumber;
            public ushort MaxSectorsPerInterrupt;
            public ushort Reserved48;
            public ushort Capabilities1;
            public ushort Capabilities2;
            public ushort PioTimingMode;
            public ushort DmaTimingMode;
            public ushort FieldValidity;
            public ushort CurrentCylinders;
            public ushort CurrentHeads;
            public ushort CurrentSectorsPerTrack;
            public uint CurrentCapacity;
            public ushort MultiSectorSetting;
            public uint TotalSectors;
            public ushort SingleWordDmaMode;
            public ushort MultiWordDmaMode;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
            public byte[] PaddingBytes;
        }

        /// <summary>
        /// Driver version reply; DriveMap carries per-device bits, and bits 4 and up are read as
        /// ATAPI flags.
        /// </summary>
        private struct DriveVersionInfo
        {
            public byte Version;
            public byte Revision;
            public byte Flags;
            public byte DriveMap;
            public uint CapabilityFlags;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public uint[] Reserved;
        }

        /// <summary>
        /// Driver status block that precedes the data buffer in the output; its 12 bytes, after the
        /// 4-byte BufferSize, put Buffer at the start of the identify data.
        /// </summary>
        private struct DriveRegisters
        {
            public byte CommandByte;
            public byte DriveNumber;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public byte[] ReservedBytes;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public uint[] ReservedWords;
        }

        /// <summary>
        /// Command input: buffer size, register file and drive number, followed by reserved bytes.
        /// </summary>
        private struct SendCommandInput
        {
            public uint BufferSize;

            public AtaTaskFile TaskFile;
            public byte DriveNumber;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] ReservedPadding;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public uint[] ReservedWords;
            public byte Flags;
        }

        /// <summary>
        /// Command output; Buffer receives the identify block and is indexed directly by
        /// GetSerialNumber.
        /// </summary>
        private struct SendCommandOutput
        {
            public uint BufferSize;

            public DriveRegisters DriveRegisters;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 513)]
            public byte[] Buffer;
        }
        /// <summary>
        /// Record with a size, an 8-character label and four reserved words.
        /// </summary>
        struct DriveInfoRecord
        {
            public UInt32 Size;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string Label;
            public UInt32 Reserved1;
            public UInt32 Reserved2;
            public UInt32 Reserved3;
            public UInt32 Reserved4;
        }
    }
}

/*
 * Gathers a snapshot of processor, memory, firmware, board, graphics, disk, drive and network
 * adapter details into a string dictionary, and exposes selected entries as text properties.
 * Collect creates one shared dictionary and passes it to each Capture method in a fixed order.
 * Each Capture method writes under keys returned by StringResources.StringTable.p0Y3m7CUSe for
 * given numbers, and each property reads back with the same number, so a property and its capture
 * method must use matching numbers. Data comes from WMI through System.Management, from two
 * kernel32 calls and from DriveInfo. CaptureMemory reads a value that CaptureInstalledMemory
 * stores, so their call order matters.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Management;
using System.Text;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SystemInfo
{
    /// <summary>
    /// Holds one dictionary of captured values; the static Collect method builds it, and the
    /// instance properties and ToString read from it.
    /// </summary>
    internal class SystemReport
    {
        #region properties
        /// <summary>
        /// Fills an OsInfo passed by reference; CaptureCPUInfo starts from a zeroed struct, so
        /// fields the call leaves untouched read as zero.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern void GetSystemInfo(ref OsInfo p0);

        /// <summary>
        /// Receives GetSystemInfo's output, so the field order and widths must follow the native
        /// layout exactly; nuint fields are pointer-sized, 4 bytes in a 32-bit process and 8 in a
        /// 64-bit one. Reordering or retyping a field shifts every field after it.
        /// </summary>
        public struct OsInfo
        {
            public ushort ProcessorArchitecture;
            public ushort Reserved;
            public uint PageSize;
            public nuint MinimumAppAddress;
            public nuint MaximumAppAddress;
            public nuint ActiveProcessorMask;
            public uint NumberOfProcessors;
            public uint ProcessorType;
            public uint AllocationGranularity;
            public ushort ProcessorLevel;
            public ushort ProcessorRevision;
        }

        [DllImport("kernel32.dll ")]
        private static extern void GlobalMemoryStatus(ref MemoryStatus p0);

        /// <summary>
        /// Receives GlobalMemoryStatus output, so field order and widths must stay as declared;
        /// Length is set from Marshal.SizeOf of this struct before the call.
        /// </summary>
        private struct MemoryStatus
        {
            internal uint Length;
            internal uint MemoryLoad;
            internal ulong TotalPhysical;
            internal ulong AvailablePhysical;
            internal ulong TotalPageFile;
            internal ulong AvailablePageFile;
            internal ulong TotalVirtual;
            internal ulong AvailableVirtual;
        }

        /// <summary>
        /// The dictionary given to the constructor is stored as is, not copied, so later changes to
        /// it show up in the properties; a null here makes every property throw in GetValue.
        /// </summary>
        public IDictionary<string, string> entries;

        /// <summary>
        /// Reads the entry CaptureCPU writes under the same number 10564; like every property here
        /// it returns an empty string when the key is absent.
        /// </summary>
        public string CPU
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return GetValue(StringResources.StringTable.p0Y3m7CUSe(10564));
            }
        }

        /// <summary>
        /// Stays empty when CaptureCPUInfo hit an exception, because that method swallows it
        /// without writing the key.
        /// </summary>
        public string CPUInfo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return GetValue(StringResources.StringTable.p0Y3m7CUSe(10574));
            }
        }

        public string BIOS
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return GetValue(StringResources.StringTable.p0Y3m7CUSe(10592));
            }
        }

        public string Board
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return GetValue(StringResources.StringTable.p0Y3m7CUSe(10604));
            }
        }

        /// <summary>
        /// Empty when CaptureDisk failed, since that method writes its key only after the WMI query
        /// finishes.
        /// </summary>
        public string Disk
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return GetValue(StringResources.StringTable.p0Y3m7CUSe(10618));
            }
        }

        public string Drive
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return GetValue(StringResources.StringTable.p0Y3m7CUSe(10630));
            }
        }

        /// <summary>
        /// Filled by CaptureDrives together with Drive; ToString leaves this value out.
        /// </summary>
        public string DriveCSV
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return GetValue(StringResources.StringTable.p0Y3m7CUSe(10644));
            }
        }

        public string Graphics
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return GetValue(StringResources.StringTable.p0Y3m7CUSe(10664));
            }
        }

        /// <summary>
        /// Filled by CaptureGraphics together with Graphics; ToString leaves this value out.
        /// </summary>
        public string GraphicsCSV
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return GetValue(StringResources.StringTable.p0Y3m7CUSe(10684));
            }
        }

        public string Memory
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return GetValue(StringResources.StringTable.p0Y3m7CUSe(10710));
            }
        }

        /// <summary>
        /// Holds only the text section CaptureNetworkAdapter builds for adapters whose flag
        /// property is true; the CSV lines for the other adapters go under key 13942, which no
        /// property reads.
        /// </summary>
        public string NetworkAdapter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return GetValue(StringResources.StringTable.p0Y3m7CUSe(10726));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SystemReport(IDictionary<string, string> data)
        {
            // Keeps the caller's dictionary reference; Collect passes in a dictionary it has just
            // filled.
            entries = data;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetValue(string key)
        {
            // Turns a missing key into an empty string instead of a KeyNotFoundException, so
            // properties and ToString work even when a capture step wrote nothing.
            if (!entries.ContainsKey(key))
            {
                return string.Empty;
            }

            return entries[key];
        }
        #endregion
        #region dump
        /// <summary>
        /// Builds a fresh dictionary, fills it in a fixed order and wraps it. CaptureGraphics,
        /// CaptureInstalledMemory and CaptureDrives have no exception handler, so an exception in
        /// any of them propagates out of Collect and no report is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SystemReport Collect()
        {
            Dictionary<string, string> data = new Dictionary<string, string>();
            CaptureCPU(data);
            CaptureCPUInfo(data);
            CaptureGraphics(data);
            CaptureBIOS(data);
            CaptureBoard(data);
            // Must run before CaptureMemory, which reads the memory type stored here under key
            // 12642 through GetValueOrEmpty; swapping the two calls leaves that part of the Memory
            // text empty.
            CaptureInstalledMemory(data);
            CaptureMemory(data);
            CaptureDisk(data);
            CaptureDrives(data);
            CaptureNetworkAdapter(data);

            return new SystemReport(data);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // Index 0 of the argument array is Environment.NewLine and indexes 1 to 9 are the nine
            // text properties in this order, so the format string's placeholders must match these
            // positions.
            return string.Format(StringResources.StringTable.p0Y3m7CUSe(10758),
                new object[] { Environment.NewLine, CPU, CPUInfo, Memory, Graphics, BIOS, Board, Disk, Drive, NetworkAdapter });
        }
        #endregion
        #region CaptureList
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CaptureCPU(IDictionary<string, string> target)
        {
            // Index-matched lookup table: its position in the array is what afipAB4Pfp receives
            // together with the processor's value, and the empty entries at positions 4, 7 and 8
            // must stay to keep later entries at their positions.
            string[] familyNames = new string[]{
                StringResources.StringTable.p0Y3m7CUSe(10852),
                StringResources.StringTable.p0Y3m7CUSe(10862),
                StringResources.StringTable.p0Y3m7CUSe(10874),
                StringResources.StringTable.p0Y3m7CUSe(10888),
                string.Empty,
                StringResources.StringTable.p0Y3m7CUSe(10906),
                StringResources.StringTable.p0Y3m7CUSe(10916),
                string.Empty,
                string.Empty,
                StringResources.StringTable.p0Y3m7CUSe(10962)};
            // Also index-matched; position 0 is empty, and the six named entries take positions 1
            // to 6.
            string[] typeNames = new string[]{
                string.Empty,
                StringResources.StringTable.p0Y3m7CUSe(10972),
                StringResources.StringTable.p0Y3m7CUSe(10986),
                StringResources.StringTable.p0Y3m7CUSe(11004),
                StringResources.StringTable.p0Y3m7CUSe(11042),
                StringResources.StringTable.p0Y3m7CUSe(11074),
                StringResources.StringTable.p0Y3m7CUSe(11104)};

            StringBuilder text = new StringBuilder(180);

            // The header goes into the builder before the try block, but if the query fails the
            // builder is discarded and only the exception message is stored.
            text.AppendFormat(StringResources.StringTable.p0Y3m7CUSe(11138), new object[0]);
            try
            {
                using (ManagementClass processorClass = new ManagementClass(StringResources.StringTable.p0Y3m7CUSe(11150)))
                {
                    using (ManagementObjectCollection processors = processorClass.GetInstances())
                    {
                        // Adds an empty line between processors but not before the first, so a
                        // single-CPU machine gets one block with no trailing gap.
                        bool appendSeparator = false;
                        foreach (ManagementObject processor in processors)
                        {
                            if (appendSeparator)
                            {
                                text.AppendLine();
                            }

                            // The casts to ushort unbox the WMI values directly: a null value
                            // throws NullReferenceException and any other boxed type throws
                            // InvalidCastException. The catch below then stores that message in
                            // place of the processor text.
                            text.AppendFormat(StringResources.StringTable.p0Y3m7CUSe(11184),
                                new object[] {
                                    Environment.NewLine,
                                    processor[StringResources.StringTable.p0Y3m7CUSe(10342)],
                                    processor[StringResources.StringTable.p0Y3m7CUSe(11348)],
                                    processor[StringResources.StringTable.p0Y3m7CUSe(11378)],
                                    processor[StringResources.StringTable.p0Y3m7CUSe(11408)],
                                    SizeFormatting.ByteSizeHelpers.afipAB4Pfp(familyNames, (ushort)processor[StringResources.StringTable.p0Y3m7CUSe(11428)]),
                                    processor[StringResources.StringTable.p0Y3m7CUSe(11456)],
                                    SizeFormatting.ByteSizeHelpers.afipAB4Pfp(typeNames, (ushort)processor[StringResources.StringTable.p0Y3m7CUSe(11484)]),
                                    processor[StringResources.StringTable.p0Y3m7CUSe(11514)],
                                    processor[StringResources.StringTable.p0Y3m7CUSe(992)],
                                    processor[StringResources.StringTable.p0Y3m7CUSe(11534)] });
                            appendSeparator = true;
                        }
                        // Written once after all processors are appended, so a failure on any
                        // processor replaces the whole CPU text with the error message.
                        target[StringResources.StringTable.p0Y3m7CUSe(10564)] = text.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike the other capture methods, this one records the exception message under
                // the CPU key instead of leaving the key absent.
                target[StringResources.StringTable.p0Y3m7CUSe(10564)] = ex.Message;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CaptureCPUInfo(IDictionary<string, string> target)
        {
            try
            {
                OsInfo info;
                info = default(OsInfo);
                // GetSystemInfo returns nothing to check; any exception it raises is swallowed
                // below and the key stays unset.
                GetSystemInfo(ref info);
                // Arguments 0 to 3 are the processor fields, argument 4 is the line break, and
                // arguments 5 and 6 are the page size and minimum application address. Both are
                // widened to ulong and formatted with the same format string from 11658.
                target[StringResources.StringTable.p0Y3m7CUSe(10574)] = string.Format(StringResources.StringTable.p0Y3m7CUSe(11548),
                        new object[] {
                            info.ProcessorArchitecture,
                            info.NumberOfProcessors,
                            info.ProcessorLevel,
                            info.ProcessorRevision,
                            Environment.NewLine,
                            ((ulong)info.PageSize).ToString(StringResources.StringTable.p0Y3m7CUSe(11658)),
                            ((ulong)info.MinimumAppAddress).ToString(StringResources.StringTable.p0Y3m7CUSe(11658)) });
            }
            catch (Exception)
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CaptureBIOS(IDictionary<string, string> target)
        {
            try
            {
                // Only the first returned BIOS object is used; the break after the assignments
                // stops the loop.
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(StringResources.StringTable.p0Y3m7CUSe(11664)))
                {
                    foreach (ManagementObject bios in searcher.Get())
                    {
                        // The combined text is stored first; if a later ToString call meets a null
                        // property, the NullReferenceException is swallowed, and keys already
                        // written stay while the remaining ones are never set.
                        target[StringResources.StringTable.p0Y3m7CUSe(10592)] = string.Format(StringResources.StringTable.p0Y3m7CUSe(11716),
                            new object[] {
                                bios[StringResources.StringTable.p0Y3m7CUSe(11788)],
                                bios[StringResources.StringTable.p0Y3m7CUSe(992)],
                                bios[StringResources.StringTable.p0Y3m7CUSe(11816)],
                                bios[StringResources.StringTable.p0Y3m7CUSe(11844)],
                                Environment.NewLine });
                        // These four keys hold the individual BIOS properties as plain strings
                        // next to the combined text.
                        target[StringResources.StringTable.p0Y3m7CUSe(11862)] = bios[StringResources.StringTable.p0Y3m7CUSe(11844)].ToString();
                        target[StringResources.StringTable.p0Y3m7CUSe(11890)] = bios[StringResources.StringTable.p0Y3m7CUSe(11788)].ToString();
                        target[StringResources.StringTable.p0Y3m7CUSe(11928)] = bios[StringResources.StringTable.p0Y3m7CUSe(11816)].ToString();
                        target[StringResources.StringTable.p0Y3m7CUSe(11966)] = bios[StringResources.StringTable.p0Y3m7CUSe(992)].ToString();
                        break;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CaptureBoard(IDictionary<string, string> target)
        {
            try
            {
                // As with the BIOS, only the first board instance is read, and any exception
                // leaves the Board key unset.
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(StringResources.StringTable.p0Y3m7CUSe(11994)))
                {
                    foreach (ManagementObject board in searcher.Get())
                    {
                        target[StringResources.StringTable.p0Y3m7CUSe(10604)] = string.Format(StringResources.StringTable.p0Y3m7CUSe(12056),
                                board[StringResources.StringTable.p0Y3m7CUSe(12104)],
                                board[StringResources.StringTable.p0Y3m7CUSe(11788)],
                                Environment.NewLine);
                        break;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CaptureGraphics(IDictionary<string, string> target)
        {
            // Two builders are filled in parallel: a readable text block and a CSV block, each
            // stored under its own key.
            StringBuilder text = new StringBuilder(256);
            StringBuilder csv = new StringBuilder(256);
            text.Append(StringResources.StringTable.p0Y3m7CUSe(12122));
            bool appendSeparator = false;
            // There is no try block here, so a WMI failure or a property read failure propagates
            // to Collect.
            using (ManagementClass controllerClass = new ManagementClass(StringResources.StringTable.p0Y3m7CUSe(12144)))
            {
                foreach (ManagementObject controller in controllerClass.GetInstances())
                {
                    // Puts the separator from 12190 between controllers only, never before the
                    // first one.
                    if (appendSeparator)
                    {
                        text.Append(StringResources.StringTable.p0Y3m7CUSe(12190));
                    }
                    appendSeparator = true;
                    text.AppendFormat(StringResources.StringTable.p0Y3m7CUSe(12196),
                        new object[] {
                            controller[StringResources.StringTable.p0Y3m7CUSe(10342)],
                            controller[StringResources.StringTable.p0Y3m7CUSe(12266)],
                            controller[StringResources.StringTable.p0Y3m7CUSe(12310)],
                            controller[StringResources.StringTable.p0Y3m7CUSe(12330)],
                            controller[StringResources.StringTable.p0Y3m7CUSe(12346)],
                            Environment.NewLine });
                    // The CSV row uses the same five properties as the text line, but 12330 comes
                    // before 12310, the opposite of the text line's order.
                    csv.AppendFormat(StringResources.StringTable.p0Y3m7CUSe(12372),
                        new object[] {
                            controller[StringResources.StringTable.p0Y3m7CUSe(10342)],
                            controller[StringResources.StringTable.p0Y3m7CUSe(12266)],
                            controller[StringResources.StringTable.p0Y3m7CUSe(12330)],
                            controller[StringResources.StringTable.p0Y3m7CUSe(12310)],
                            controller[StringResources.StringTable.p0Y3m7CUSe(12346)],
                            Environment.NewLine });
                }
            }
            // With no controllers, Graphics holds only the header from 12122 and GraphicsCSV is
            // empty.
            target[StringResources.StringTable.p0Y3m7CUSe(10664)] = text.ToString();
            target[StringResources.StringTable.p0Y3m7CUSe(10684)] = csv.ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CaptureInstalledMemory(IDictionary<string, string> target)
        {
            // Starts at zero and an empty type, which are what gets stored when no module reports
            // a capacity.
            long capacity = 0L;
            string memoryType = string.Empty;
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(StringResources.StringTable.p0Y3m7CUSe(12420)))
            {
                foreach (ManagementObject module in searcher.Get())
                {
                    // A module with a null capacity is skipped entirely, so its type is not read
                    // either.
                    if (module[StringResources.StringTable.p0Y3m7CUSe(12492)] != null)
                    {
                        try
                        {
                            // Sums the capacities read as decimal strings; for example, two
                            // modules reporting 8589934592 each give 17179869184.
                            capacity += long.Parse(module[StringResources.StringTable.p0Y3m7CUSe(12492)].ToString());
                            if (module[StringResources.StringTable.p0Y3m7CUSe(12512)] != null)
                            {
                                memoryType = module[StringResources.StringTable.p0Y3m7CUSe(12512)].ToString();
                            }
                        }
                        catch (Exception)
                        {
                            // A module whose capacity fails to parse stops the
                            // whole loop. Capacity keeps the sum of the modules read so far, and
                            // memoryType keeps the last non-null type read.
                            break;
                        }
                    }
                }
            }
            // Three entries: a formatted size with the type, the raw byte total as a decimal
            // string, and the type alone, which CaptureMemory reads later.
            target[StringResources.StringTable.p0Y3m7CUSe(12536)] = string.Format(StringResources.StringTable.p0Y3m7CUSe(12558),
                SizeFormatting.ByteSizeHelpers.FormatSize(capacity, 2), memoryType);
            target[StringResources.StringTable.p0Y3m7CUSe(12602)] = Convert.ToString(capacity);
            target[StringResources.StringTable.p0Y3m7CUSe(12642)] = memoryType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CaptureMemory(IDictionary<string, string> target)
        {
            try
            {
                // Length is filled with the marshaled size of MemoryStatus before the struct is
                // passed by reference.
                MemoryStatus status = new MemoryStatus()
                {
                    Length = (uint)Marshal.SizeOf(typeof(MemoryStatus))
                };
                GlobalMemoryStatus(ref status);
                // Combines both physical sizes, the load value and the memory type that
                // CaptureInstalledMemory stored. If that key is missing, GetValueOrEmpty is relied
                // on to supply the value.
                target[StringResources.StringTable.p0Y3m7CUSe(10710)] =
                    string.Format(StringResources.StringTable.p0Y3m7CUSe(12686),
                        new object[] {
                            SizeFormatting.ByteSizeHelpers.FormatSize(status.TotalPhysical, 2),
                            SizeFormatting.ByteSizeHelpers.FormatSize(status.AvailablePhysical, 2),
                            status.MemoryLoad,
                            SizeFormatting.ByteSizeHelpers.GetValueOrEmpty(target, StringResources.StringTable.p0Y3m7CUSe(12642)),
                            Environment.NewLine });
                // The raw numbers are also stored as decimal strings, apart from the formatted
                // text.
                target[StringResources.StringTable.p0Y3m7CUSe(12778)] = Convert.ToString(status.MemoryLoad);
                target[StringResources.StringTable.p0Y3m7CUSe(12804)] = Convert.ToString(status.AvailablePhysical);
                target[StringResources.StringTable.p0Y3m7CUSe(12840)] = Convert.ToString(status.TotalPhysical);
            }
            catch (Exception)
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CaptureDrives(IDictionary<string, string> target)
        {
            // There is no try block here, so an exception thrown while reading a drive's
            // properties propagates to Collect.
            DriveInfo[] drives = DriveInfo.GetDrives();
            StringBuilder text = new StringBuilder(512);
            StringBuilder csv = new StringBuilder(512);
            text.AppendLine(StringResources.StringTable.p0Y3m7CUSe(12876));
            foreach (DriveInfo drive in drives)
            {
                // The key part comes from the drive name with trailing backslashes and colons
                // removed; for example, a drive named with a letter, colon and backslash is
                // reduced to its single letter before formatting with 12894. All further keys for
                // that drive use this key as a prefix.
                string key = string.Format(StringResources.StringTable.p0Y3m7CUSe(12894), drive.Name.TrimEnd('\\', ':'));
                // Name and type are stored for every drive, ready or not.
                target[key] = drive.Name;
                target[key + StringResources.StringTable.p0Y3m7CUSe(12916)] = drive.DriveType.ToString();
                text.AppendFormat(StringResources.StringTable.p0Y3m7CUSe(12940), drive.Name, drive.DriveType);
                csv.AppendFormat(StringResources.StringTable.p0Y3m7CUSe(12970), drive.Name, drive.DriveType);
                // Label, format and space values are read only for a ready drive, so a not-ready
                // drive gets no such keys.
                if (drive.IsReady)
                {
                    target[key + StringResources.StringTable.p0Y3m7CUSe(12988)] = drive.VolumeLabel;
                    target[key + StringResources.StringTable.p0Y3m7CUSe(13016)] = drive.DriveFormat;
                    // Each size is formatted once and used in the dictionary, the text and the
                    // CSV; the text line leaves out the total free space, while the CSV row
                    // includes it.
                    string availableFree = SizeFormatting.ByteSizeHelpers.FormatSize(drive.AvailableFreeSpace, 2);
                    string totalFree = SizeFormatting.ByteSizeHelpers.FormatSize(drive.TotalFreeSpace, 2);
                    string totalSize = SizeFormatting.ByteSizeHelpers.FormatSize(drive.TotalSize, 2);
                    target[key + StringResources.StringTable.p0Y3m7CUSe(13044)] = availableFree;
                    target[key + StringResources.StringTable.p0Y3m7CUSe(13086)] = totalFree;
                    target[key + StringResources.StringTable.p0Y3m7CUSe(13120)] = totalSize;
                    text.AppendFormat(StringResources.StringTable.p0Y3m7CUSe(13144), new object[] { drive.VolumeLabel, drive.DriveFormat, availableFree, totalSize });
                    csv.AppendFormat(StringResources.StringTable.p0Y3m7CUSe(13210), new object[] { drive.VolumeLabel, drive.DriveFormat, availableFree, totalFree, totalSize });
                }
                else
                {
                    // Puts the string from 12254's neighbour, 13254, in place of the missing
                    // fields for a drive that is not ready.
                    csv.Append(StringResources.StringTable.p0Y3m7CUSe(13254));
                }
                // Each drive ends with a line break in both outputs, whether or not it was ready.
                text.AppendLine();
                csv.AppendLine();
            }
            target[StringResources.StringTable.p0Y3m7CUSe(10630)] = text.ToString();
            target[StringResources.StringTable.p0Y3m7CUSe(10644)] = csv.ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CaptureDisk(IDictionary<string, string> target)
        {
            try
            {
                StringBuilder text = new StringBuilder(64);
                // Only the first disk instance is formatted because of the break below; with no
                // instances the stored text is empty.
                using (ManagementClass diskClass = new ManagementClass(StringResources.StringTable.p0Y3m7CUSe(13268)))
                {
                    using (ManagementObjectCollection disks = diskClass.GetInstances())
                    {
                        foreach (ManagementObject disk in disks)
                        {
                            // The size property is parsed as a long from its string form, so a
                            // null value or one that cannot be parsed throws, and the catch leaves
                            // the Disk key unset.
                            text.AppendFormat(StringResources.StringTable.p0Y3m7CUSe(13302),
                                new object[] {
                                    SizeFormatting.ByteSizeHelpers.FormatSize(long.Parse(disk[StringResources.StringTable.p0Y3m7CUSe(5928)].ToString()), 2),
                                    disk[StringResources.StringTable.p0Y3m7CUSe(13358)],
                                    disk[StringResources.StringTable.p0Y3m7CUSe(13382)],
                                    Environment.NewLine });
                            break;
                        }
                    }
                }
                target[StringResources.StringTable.p0Y3m7CUSe(10618)] = text.ToString();
            }
            catch (Exception)
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CaptureNetworkAdapter(IDictionary<string, string> target)
        {
            try
            {
                StringBuilder text = new StringBuilder(1024);
                StringBuilder csv = new StringBuilder(2048);
                // Headers are written before the query; the text and CSV are stored only after all
                // adapters are read, so any exception discards both and neither key is set.
                text.AppendLine(StringResources.StringTable.p0Y3m7CUSe(13396));
                csv.AppendLine(StringResources.StringTable.p0Y3m7CUSe(13430));

                using (ManagementClass adapterClass = new ManagementClass(StringResources.StringTable.p0Y3m7CUSe(13452)))
                {
                    using (ManagementObjectCollection adapters = adapterClass.GetInstances())
                    {
                        foreach (ManagementObject adapter in adapters)
                        {
                            // The direct bool cast throws if this property is null. A true value
                            // sends the adapter to the detailed text and a false value sends it to
                            // a CSV row, so each adapter appears in only one of the two outputs.
                            if ((bool)adapter[StringResources.StringTable.p0Y3m7CUSe(13522)])
                            {
                                text.AppendFormat(StringResources.StringTable.p0Y3m7CUSe(13544),
                                    adapter[StringResources.StringTable.p0Y3m7CUSe(13576)],
                                    adapter[StringResources.StringTable.p0Y3m7CUSe(13602)]);
                                // Only the first element of this array is shown, and a null or
                                // empty array becomes an empty string; the next array is handled
                                // the same way.
                                string[] firstList = (string[])adapter[StringResources.StringTable.p0Y3m7CUSe(13626)];
                                string firstValue = string.Empty;
                                if (firstList != null && firstList.Length > 0)
                                {
                                    firstValue = firstList[0];
                                }
                                text.AppendFormat(StringResources.StringTable.p0Y3m7CUSe(13648), firstValue);
                                string[] secondList = (string[])adapter[StringResources.StringTable.p0Y3m7CUSe(13668)];
                                string secondValue = string.Empty;
                                if (secondList != null && secondList.Length > 0)
                                {
                                    secondValue = secondList[0];
                                }
                                text.AppendFormat(StringResources.StringTable.p0Y3m7CUSe(13648), secondValue);
                                // Every value in this array is listed with the separator from
                                // 13748 between them.
                                string[] values = (string[])adapter[StringResources.StringTable.p0Y3m7CUSe(13704)];
                                bool appendSeparator = false;
                                if (values != null && values.Length > 0)
                                {
                                    foreach (string value in values)
                                    {
                                        if (appendSeparator)
                                        {
                                            text.Append(StringResources.StringTable.p0Y3m7CUSe(13748));
                                        }
                                        appendSeparator = true;
                                        text.AppendFormat(StringResources.StringTable.p0Y3m7CUSe(13756), value);
                                    }
                                    // When the array holds exactly one value, an extra filler from
                                    // 13772 follows it, and an empty or null array gets the filler
                                    // from 13792 instead.
                                    if (values.Length < 2)
                                    {
                                        text.AppendFormat(StringResources.StringTable.p0Y3m7CUSe(13772), string.Empty);
                                    }
                                }
                                else
                                {
                                    text.AppendFormat(StringResources.StringTable.p0Y3m7CUSe(13792), string.Empty);
                                }
                                text.AppendFormat(StringResources.StringTable.p0Y3m7CUSe(13826),
                                    adapter[StringResources.StringTable.p0Y3m7CUSe(13844)], Environment.NewLine);
                            }
                            else
                            {
                                adapter[StringResources.StringTable.p0Y3m7CUSe(13576)].ToString();
                                // Three properties and a line break make up each CSV row for
                                // adapters whose flag is false.
                                csv.AppendFormat(StringResources.StringTable.p0Y3m7CUSe(13870),
                                    new object[] {
                                        adapter[StringResources.StringTable.p0Y3m7CUSe(13576)],
                                        adapter[StringResources.StringTable.p0Y3m7CUSe(13844)],
                                        adapter[StringResources.StringTable.p0Y3m7CUSe(13920)],
                                        Environment.NewLine });
                            }
                        }
                    }
                }
                // The text goes under the key the NetworkAdapter property reads, and the CSV goes
                // under 13942, which no property here reads.
                target[StringResources.StringTable.p0Y3m7CUSe(10726)] = text.ToString();
                target[StringResources.StringTable.p0Y3m7CUSe(13942)] = csv.ToString();
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}

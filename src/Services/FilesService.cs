/*
 * Connects the desktop app to a separate background service process and stores per-item tag and
 * note data on disk. The service is found by window title, and each window handle is cached in a
 * field and looked up again when it is zero or no longer names a window. Commands reach the
 * service in three ways: posted window messages, WM_COPYDATA messages sent to a second window, or
 * text written into a named shared-memory block followed by a posted notification. Tag and note
 * data is serialized to JSON and stored either in an NTFS named stream or in a file inside a
 * hidden folder next to the item, with drive formats cached per root. Changes to the database go
 * through the data service's files repository first, and the on-disk data is updated only when
 * they succeed.
 */
using Cydenia.Extensions;
using Cydenia.Interop;
using Cydenia.Model;
using Microsoft.UI.Xaml.Controls;
using Microsoft.Win32;
using Microsoft.Windows.ApplicationModel.Resources;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Linq;
using System.Runtime.Versioning;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using Windows.Storage;
using FileAttributes = System.IO.FileAttributes;

namespace Cydenia.Services
{
    /// <summary>
    /// Pairs a command type with the resource it concerns; the pair is serialized to JSON as the
    /// payload of a copy-data message.
    /// </summary>
    public class ServiceCommand
    {
        public ServiceCommandType CommandType { get; set; }
        public Resource Resource { get; set; }
    }

    public class FilesService
    {
        /// <summary>
        /// Titles used to find the service's two windows: the data-queue window receives copy-data
        /// messages, and the service window receives posted control messages.
        /// </summary>
        private const string _dataQueueWindowTitle = "__CydeniaService__";
        private const string _serviceWindowTitle = "CydeniaService";
        private DataService _dataService;
        /// <summary>
        /// Cached handles, where zero means not found yet; public methods read them directly only
        /// after calling the matching getter.
        /// </summary>
        private nint _dataQueueWindowHandle;
        private nint _serviceWindowHandle;
        /// <summary>
        /// Maps a drive root (with a trailing backslash) to its reported file-system format so
        /// DriveInfo is queried once per root; it is concurrent because tag-wide updates run on a
        /// pool thread.
        /// </summary>
        private ConcurrentDictionary<string, string> _rootToFileSystemMap = [];

        public FilesService(DataService dataService)
        {
            _dataService = dataService;
        }

        /// <summary>
        /// Returns the cached handle, or searches top-level windows by title when the cache is zero
        /// or stale; returns zero when no window has that title.
        /// </summary>
        private nint GetDataQueueWindowHandle()
        {
            if (_dataQueueWindowHandle == nint.Zero || !Hwnd.IsWindow(_dataQueueWindowHandle))
            {
                _dataQueueWindowHandle = Hwnd.FindWindowEx(nint.Zero, nint.Zero, null, _dataQueueWindowTitle);
            }
            return _dataQueueWindowHandle;
        }

        /// <summary>
        /// Works like the data-queue lookup, but for the control window; callers may then read the
        /// field directly.
        /// </summary>
        private nint GetServiceWindowHandle()
        {
            if (_serviceWindowHandle == nint.Zero || !Hwnd.IsWindow(_serviceWindowHandle))
            {
                _serviceWindowHandle = Hwnd.FindWindowEx(nint.Zero, nint.Zero, null, _serviceWindowTitle);
            }
            return _serviceWindowHandle;
        }

        public void RestartService(string args)
        {
            // Get the service's PID
            int servicePid = 0;
            // The handle is looked up again if it is not cached or no longer names a live window;
            // without a service window the PID stays 0.
            if (GetServiceWindowHandle() != nint.Zero)
            {
                Hwnd.GetWindowThreadProcessId(_serviceWindowHandle, out servicePid);
            }

            // Create the command line arguments for "RunOnExit.exe"
            string serviceFilePath = System.IO.Path.Combine(_dataService.IniService.ServiceFolderPath, AppConstants.SERVICE_EXE_NAME);
            // Example: service PID 4200 and args "-x" give: 4200 "<service folder>\<service exe>"
            // -x. The helper is started before the shutdown message is posted, so it receives the
            // PID of the instance being stopped.
            string cmdline = string.Format("{0} \"{1}\" {2}", servicePid, serviceFilePath, args);

            // Run the RunOnExit.exe detached
            Process.Start(Globals.App.RunOnExitFilePath, cmdline);

            // Shutdown the service
            ShutdownService();
        }

        /// <summary>
        /// Returns true only when a service window already exists; in that case it writes an
        /// app-initialized command to shared memory and notifies the service. Otherwise it launches
        /// the executable and returns false.
        /// </summary>
        public bool RunService()
        {
            bool started = false;

            // Get the service handle
            GetServiceWindowHandle();

            // if the service window handle is empty, then run the service
            if (_serviceWindowHandle == nint.Zero)
            {
                // Start the service
                string path = System.IO.Path.Combine(_dataService.IniService.ServiceFolderPath, AppConstants.SERVICE_EXE_NAME);
                // Launch failures, such as a missing executable, are swallowed; the caller sees
                // false either way.
                try
                {
                    Process process = Process.Start(path);
                    // Blocks for up to 3000 ms until the new process is waiting for input, giving
                    // it time to create its window.
                    process.WaitForInputIdle(3000); // wait maximum of 3 seconds
                }
                catch (Exception)
                {
                }
            }
            else
            {
                SendSharedMemoryCommand(SharedMemoryCommandType.AppInitialized, "");
                started = true;
            }

            return started;
        }

        public bool IsServiceRunning()
        {
            // The IsWindow test repeats the getter's validity check on the handle it just
            // returned.
            return GetServiceWindowHandle() != nint.Zero && Hwnd.IsWindow(_serviceWindowHandle);
        }

        public bool ShutdownService()
        {
            bool sent = false;

            // Get the service handle
            GetServiceWindowHandle();

            // Post the message
            if (_serviceWindowHandle != nint.Zero)
            {
                // PostMessage only queues the message, so true means it was queued, not that the
                // service has exited.
                sent = Hwnd.PostMessage(_serviceWindowHandle, 1031, 0, 0);
            }

            return sent;
        }

        public bool RebuildIndex(bool deleteExisting)
        {
            bool sent = false;

            // Get the service handle
            GetServiceWindowHandle();

            // Post the message
            nint wParam = deleteExisting ? 1 : 0;
            if (_serviceWindowHandle != nint.Zero)
            {
                sent = Hwnd.PostMessage(_serviceWindowHandle, 1039, wParam, 0);
            }

            return sent;
        }

        private ServiceCommand CreateCommand(ServiceCommandType commandType, Resource resource)
        {
            return new ServiceCommand() { CommandType = commandType, Resource = resource };
        }

        /// <summary>
        /// Serializes the command and resource to JSON. cbData counts the UTF-16 bytes plus two for
        /// the terminating null; for example, the text "ab" gives 4 + 2 = 6. dwData 2 marks this
        /// JSON form, while the raw-text overload uses 3.
        /// </summary>
        public COPYDATASTRUCT CreateCopyDataStruct(ServiceCommandType commandType, Resource r)
        {
            ServiceCommand serviceCommand = CreateCommand(commandType, r);
            string buffer = JsonSerializer.Serialize(serviceCommand);
            return new COPYDATASTRUCT()
            {
                dwData = 2,
                lpData = buffer,
                cbData = Encoding.Unicode.GetByteCount(buffer) + 2 /* for Unicode null */
            };
        }

        /// <summary>
        /// Raw-text form, tagged with dwData 3; the command type is not added here, so the buffer
        /// is expected to carry it already, as SendServiceCommand(string) arranges.
        /// </summary>
        public COPYDATASTRUCT CreateCopyDataStruct(ServiceCommandType commandType, string buffer)
        {
            return new COPYDATASTRUCT()
            {
                dwData = 3,
                lpData = buffer,
                cbData = Encoding.Unicode.GetByteCount(buffer) + 2 /* for Unicode null */
            };
        }

        /// <summary>
        /// Posts any message to the control window; when no window is found, the handle passed is
        /// zero.
        /// </summary>
        public bool PostMessage(uint msg, nint wParam, nint lParam)
        {
            return Hwnd.PostMessage(GetServiceWindowHandle(), msg, wParam, lParam);
        }

        public bool SendServiceCommand(ServiceCommandType commandType, Resource r)
        {
            COPYDATASTRUCT copyDataStruct = CreateCopyDataStruct(commandType, r);
            // WM_COPYDATA (0x004A) is sent synchronously, so this blocks until the receiver has
            // handled it. The main window handle goes in wParam, and only a positive return value
            // counts as success.
            nint result = Hwnd.SendMessageCopyData(GetDataQueueWindowHandle(), 0x004A, Globals.App.MainWindow.Handle, ref copyDataStruct);
            return result.ToInt32() > 0;
        }

        public bool SendServiceCommand(ServiceCommandType commandType, string buffer)
        {
            // Prefixes the numeric command value and CRLF; for example, value 5 and "C:\a" give
            // "5\r\nC:\a".
            buffer = ((int)commandType).ToString() + "\r\n" + buffer;
            COPYDATASTRUCT copyDataStruct = CreateCopyDataStruct(commandType, buffer);
            nint result = Hwnd.SendMessageCopyData(GetDataQueueWindowHandle(), 0x004A, Globals.App.MainWindow.Handle, ref copyDataStruct);
            return result.ToInt32() > 0;
        }

        /// <summary>
        /// Writes the text as UTF-16 from the start of the named block, followed by a two-byte null
        /// terminator, and creates the block if it does not exist.
        /// </summary>
        public bool WriteSharedMemory(string buffer)
        {
            bool written = false;

            MemoryMappedFile mmFile = MemoryMappedFile.CreateOrOpen(AppConstants.SHAREDMEMORY_NAME, AppConstants.SHAREDMEMORY_SIZE);
            if (mmFile != null)
            {
                // Offset 0 and size 0 map the view over the whole block.
                using (MemoryMappedViewStream stream = mmFile.CreateViewStream(0, 0, MemoryMappedFileAccess.Write))
                {
                    stream.Write(Encoding.Unicode.GetBytes(buffer));
                    stream.WriteByte(0); // for Unicode null
                    stream.WriteByte(0);
                    stream.Close();
                    written = true;
                }
            }

            return written;
        }

        /// <summary>
        /// The text is the enum name, CRLF, then the data; for example, AppInitialized with ""
        /// gives "AppInitialized\r\n". Because &amp;&amp; short-circuits, the notification is
        /// posted only after the write succeeds.
        /// </summary>
        public bool SendSharedMemoryCommand(SharedMemoryCommandType command, string data)
        {
            string buffer = string.Format("{0}\r\n{1}", command.ToString(), data);
            return WriteSharedMemory(buffer) && Hwnd.PostMessage(GetServiceWindowHandle(), 1037, 0, 0);
        }

        /// <summary>
        /// Reads the whole block as UTF-16 without clearing it. OpenExisting throws when no block
        /// of that name exists.
        /// </summary>
        public string PeekSharedMemory()
        {
            string buffer = "";

            using MemoryMappedFile mmFile = MemoryMappedFile.OpenExisting(AppConstants.SHAREDMEMORY_NAME);
            if (mmFile != null)
            {
                using (MemoryMappedViewStream stream = mmFile.CreateViewStream(0,
                    AppConstants.SHAREDMEMORY_SIZE, MemoryMappedFileAccess.Read))
                {
                    if (stream.Length > 0)
                    {
                        byte[] buf = new byte[stream.Length];
                        if (stream.Read(buf, 0, (int)stream.Length) > 0)
                        {
                            buffer = Encoding.Unicode.GetString(buf);

                            // Cutting at the first null drops whatever follows the writer's
                            // terminator, such as zeros or the tail of an earlier, longer text.
                            int index = buffer.IndexOf('\0');
                            if (index >= 0)
                            {
                                buffer = buffer.Substring(0, index);
                            }
                        }
                        stream.Close();
                    }
                }
            }

            return buffer;
        }

        /// <summary>
        /// Compares the drive format case-insensitively with "NTFS". A root whose format cannot be
        /// read is not cached, so it returns false and is queried again on the next call.
        /// </summary>
        private bool IsNtfs(string address)
        {
            string fileSystemFormat = "";

            // Get the drive
            string driveRoot = Path.GetPathRoot(address);

            // Fixed issue with Path.GetPathRoot under `net7.0-windows10.0.22621.0`
            bool success = false;
            // Normalising to a trailing backslash makes "C:" and "C:\" share one cache entry.
            if (!driveRoot.EndsWith('\\'))
            {
                driveRoot += "\\";
            }
            // Fixed issue with Path.GetPathRoot under `net7.0-windows10.0.22621.0` ended here

            // Get the file's file system
            if (!_rootToFileSystemMap.ContainsKey(driveRoot))
            {
                try
                {
                    DriveInfo drv = new DriveInfo(driveRoot);
                    fileSystemFormat = drv.DriveFormat;
                    _rootToFileSystemMap[driveRoot] = fileSystemFormat;
                }
                catch
                {
                    success = false;
                }
            }
            else
            {
                fileSystemFormat = _rootToFileSystemMap[driveRoot];
            }

            // Determine
            if (string.Compare(fileSystemFormat, "NTFS", true) == 0)
            {
                success = true;
            }
            return success;
        }

        /// <summary>
        /// Returns where tag and note data for an item is stored. On NTFS this is a named stream on
        /// the item itself; elsewhere it is a file in a hidden ".cydenia" folder beside the item.
        /// Returns "" for a drive root or when that folder cannot be created.
        /// </summary>
        private string GetAdsFilePath(string address)
        {
            string adsFilePath = "";

            // Get the drive
            string driveRoot = Path.GetPathRoot(address);

            // Fixed issue with Path.GetPathRoot under `net7.0-windows10.0.22621.0`
            if (!driveRoot.EndsWith('\\'))
            {
                driveRoot += "\\";
            }
            // Fixed issue with Path.GetPathRoot under `net7.0-windows10.0.22621.0` ended here

            if (string.Compare(driveRoot, address, true) == 0)
            {
                // A drive root gets no data location, so callers treat it as having no stored
                // data.
                return "";
            }

            if (IsNtfs(address))
            {
                // Example: "C:\dir\a.txt" gives "C:\dir\a.txt:<APP_NAME>:$DATA", a named stream on
                // the item itself.
                adsFilePath = string.Format("{0}:{1}:$DATA", address, AppConstants.APP_NAME);
            }
            else
            {
                string parent = Path.GetDirectoryName(address);
                if (!parent.EndsWith('\\'))
                {
                    parent += "\\";
                }
                string dotCydenia = Path.Combine(parent, ".cydenia");
                if (!Directory.Exists(dotCydenia))
                {
                    try
                    {
                        // Any failure while creating the folder makes the whole lookup return "",
                        // and callers then skip writing.
                        DirectoryInfo di = Directory.CreateDirectory(dotCydenia);
                        FileAttributes attributes = di.Attributes;
                        if ((attributes & FileAttributes.Hidden) == 0)
                        {
                            // Adds Hidden only when it is missing and keeps the folder's other
                            // attributes.
                            di.Attributes = attributes | FileAttributes.Hidden;
                        }
                    }
                    catch (Exception)
                    {
                        return "";
                    }
                }
                // Example: "E:\dir\a.txt" becomes "E:\dir\.cydenia\a.txt.<APP_NAME>.$DATA".
                adsFilePath = string.Format("{0}\\{1}.{2}.$DATA", dotCydenia, Path.GetFileName(address), AppConstants.APP_NAME);
            }

            return adsFilePath;
        }

        /// <summary>
        /// Deletes the side file, then removes its hidden folder when that folder no longer holds
        /// any files. The non-recursive Directory.Delete throws if subfolders remain; that, like
        /// any other exception, yields false.
        /// </summary>
        private bool DeleteAds(string adsFilePath)
        {
            try
            {
                string parent = Path.GetDirectoryName(adsFilePath);
                parent = parent.TrimEnd('\\');

                File.Delete(adsFilePath);

                // The lowercased suffix test confines folder removal to the app's own hidden
                // folder.
                if (parent.ToLower().EndsWith("\\.cydenia") && Directory.Exists(parent))
                {
                    // If no files, delete the directory (without recursion)
                    if (Directory.GetFiles(parent).Length == 0)
                    {
                        Directory.Delete(parent);
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        public bool DeleteAds(Resource r)
        {
            // GetAdsFilePath can create the hidden folder as a side effect, even though this path
            // only deletes.
            string adsFilePath = GetAdsFilePath(r.Address);
            bool ntfs = IsNtfs(r.Address);
            // Returns true without deleting anything for NTFS items and for items with no data
            // location, so only side files are removed here.
            return (string.IsNullOrEmpty(adsFilePath) || ntfs) || DeleteAds(adsFilePath);
        }

        /// <summary>
        /// Writes the item's tags, tag colours and note, or removes the stored data when there are
        /// none. It returns false for a drive-root folder, for a folder that cannot be inspected,
        /// when there is no data location, or on any I/O error.
        /// </summary>
        public bool AddUpdateDeleteAds(Resource r)
        {
            if (r.Folder)
            {
                try
                {
                    DirectoryInfo di = new DirectoryInfo(r.Address);
                    if (di.Parent == null)
                    {
                        return false;
                    }
                }
                catch
                {
                    return false;
                }
            }

            string adsFilePath = GetAdsFilePath(r.Address);
            if (string.IsNullOrEmpty(adsFilePath))
            {
                return false;
            }

            var adsJson = new Ads()
            {
                TagPaths = r.TagPaths,
                TagColors = r.TagColors,
                Note = r.Note
            };

            try
            {
                // If it's empty, delete the stream instead of writing it
                if (!r.TagPaths.Any() && string.IsNullOrEmpty(r.Note))
                {
                    if (File.Exists(adsFilePath))
                    {
                        DeleteAds(adsFilePath);
                    }
                }
                else
                {

                    using FileStream stream = File.Open(adsFilePath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
                    stream.Write(JsonSerializer.SerializeToUtf8Bytes(adsJson));
                    stream.Close();
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        public bool AddUpdateDeleteAds(Tag t, bool deletingTag)
        {
            // Get all files/folders that are tagged with this tag
            List<Resource> resources = _dataService.FilesRepository.GetFilesFoldersByTag(t, _dataService.CategoryTags);

            // do it asynchronously
            Task.Run(() =>
            {
                foreach (Resource r in resources)
                {
                    // If deleting the tag, remove it from the file/folder first
                    if (deletingTag)
                    {
                        // Replaces the collection with a copy that lacks the deleted tag, matched
                        // by path, before the record is rewritten.
                        r.Tags = new ObservableCollection<Tag>(r.Tags.Where(x => x.Path != t.Path));
                    }

                    // Update the ADS
                    AddUpdateDeleteAds(r);
                }
            });

            return true;
        }

        public bool DeleteFileFolder(Resource r, bool deleteFromFTS = true)
        {
            // Delete from the database
            bool success = _dataService.FilesRepository.DeleteFileFolder(r, deleteFromFTS);

            // Delete ADS
            if (success)
            {
                // The result of the on-disk cleanup is ignored; the return value reflects only the
                // database deletion.
                DeleteAds(r);
            }

            return success;
        }

        public bool RenameFileFolder(Resource fromResource, Resource toResource)
        {
            // Update the database
            bool success = _dataService.FilesRepository.RenameFileFolder(fromResource, toResource);

            // Update ADS
            if (success && !IsNtfs(fromResource.Address))
            {
                DeleteAds(fromResource);
                AddUpdateDeleteAds(toResource); // Rename doesn't change the tags or note, so it's safe to call AddUpdateDeleteAds()
            }

            return success;
        }
    }
}

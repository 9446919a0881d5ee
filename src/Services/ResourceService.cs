/*
 * Moves files, folders and stored clipboard entries between the app, the Windows clipboard and
 * drag-and-drop data packages, and runs shell actions on them. RunCommand is the entry point.
 * Copy, cut and copy-address build a DataPackage through ResourcesToDataPackage and place it on
 * the clipboard. Paste reads the clipboard's storage items and drop effect and passes them to
 * ShellFileOperation, which drives SHFileOperation, while open-like commands go through
 * ShellExecute. Clipboard entries go through ClipResourceToDataPackage, which loads their
 * sub-resources from the data service and can write image temp files that are tracked until
 * CleanupDragDropTempFiles deletes them.
 */
using CommunityToolkit.Mvvm.Messaging;
using CommunityToolkit.WinUI;
using Cydenia.Data;
using Cydenia.Extensions;
using Cydenia.Interop;
using Cydenia.Model;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.WindowsRuntime;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Windows.ApplicationModel.DataTransfer;
using Windows.Graphics.Imaging;
using Windows.Storage;
using Windows.Storage.Streams;
using static Cydenia.Interop.Hwnd;
using static Cydenia.Interop.Shell;
using Clipboard = Windows.ApplicationModel.DataTransfer.Clipboard;

namespace Cydenia.Services
{
    public class ResourceService
	{
		/// <summary>
		/// Temp image paths written for clipboard drags, kept without duplicates; an entry leaves
		/// the list only when cleanup deletes the file or finds it already gone.
		/// </summary>
		private readonly List<string> _dragDropTempFiles = new List<string>();
		/// <summary>
		/// Owner window handle given to every SHFileOperation and ShellExecuteEx call.
		/// </summary>
		private nint _parentHwnd = 0;
		private DataService _dataService;

		public ResourceService(nint parentHwnd, DataService dataService)
		{
			_parentHwnd = parentHwnd;
			_dataService = dataService;
		}

		/// <summary>
		/// The first resource decides the path: if it is a clipboard entry, only that one is
		/// packaged and the rest are ignored. Otherwise, in address mode every address becomes one
		/// line of text, and in normal mode each is resolved to a StorageFile or StorageFolder.
		/// Returns false when no storage item was added.
		/// </summary>
		public async Task<bool> ResourcesToDataPackage(DataPackage pkg, IEnumerable<Resource> resources, DataPackageOperation operation, bool copyAddressOnly = false)
		{
			bool ret = false;


			if (resources.Any() && resources.First().Category == ResourceCategory.Clipboard)
			{
				return await ClipResourceToDataPackage(pkg, resources.First(), operation);
			}

			string clipUrl = "";
			List<StorageFile> storedFiles = new List<StorageFile>();
			List<StorageFolder> storedFolders = new List<StorageFolder>();

			foreach (Resource resource in resources)
			{
				if (copyAddressOnly)
				{
					if (!string.IsNullOrEmpty(clipUrl))
						clipUrl += Environment.NewLine;

					// Each line is the PathAddQuotes result, followed by a space and the
					// parameters when there are any; for example, parameters "-v" are appended
					// after the quoted address.
					if(string.IsNullOrEmpty(resource.Parameters))
						clipUrl += PathAddQuotes(resource.Address);
					else
						clipUrl += $"{PathAddQuotes(resource.Address)} {resource.Parameters}";
				}
				else
				{
					if (resource.Folder)
					{
						// A path that cannot be resolved throws here and leaves the method before
						// any storage items are set on the package.
						StorageFolder stFolder = await StorageFolder.GetFolderFromPathAsync(resource.Address);
						storedFolders.Add(stFolder);
					}
					else
					{
						StorageFile stFile = await StorageFile.GetFileFromPathAsync(resource.Address);
						storedFiles.Add(stFile);
					}
				}

			}

			// In address mode the text is set even when it is empty, so an empty resource list
			// still returns true.
			if (copyAddressOnly)
			{
				pkg.SetText(clipUrl);
				ret = true;
			}
			else
			{
				// Files come before folders in the package, whatever the input order was.
				List<IStorageItem> iStorageItems = new List<IStorageItem>();
				iStorageItems.AddRange(storedFiles);
				iStorageItems.AddRange(storedFolders);

				if (iStorageItems.Count > 0)
				{
					pkg.SetStorageItems(iStorageItems);
					pkg.RequestedOperation = operation;
					ret = true;
				}
			}

			return ret;
		}

		/// <summary>
		/// Packages one stored clipboard entry. Sub-resources are loaded from ClipsRepository on
		/// first use and cached on the clip, and a clip with none gives false. The clip's Type
		/// decides what is placed in the package: existing file paths as storage items, text, or an
		/// image as both a temp file and a bitmap. Every branch sets ret last, so an exception
		/// caught below leaves the result false.
		/// </summary>
		private async Task<bool> ClipResourceToDataPackage(DataPackage pkg, Resource clip, DataPackageOperation operation)
		{
			bool ret = false;

			if (clip == null)
				return ret;

			if (clip.SubResources == null)
			{
				clip.SubResources = _dataService.ClipsRepository.GetSubResources(clip.Id);
			}

			if (clip.SubResources == null || !clip.SubResources.Any())
				return ret;


			try
			{
				switch (clip.Type)
				{
					case ResourceType.FileClipboardResourceType:
						// CF_HDROP is looked for in the stored sub-resources. One marked Pick is
						// preferred, then any matching one.
						SubResource phdrop = clip.SubResources.FirstOrDefault(s => s.Pick && s.Format == Interop.Clipboard.CF_HDROP);
						if (phdrop == null)
							phdrop = clip.SubResources.FirstOrDefault(s => s.Format == Interop.Clipboard.CF_HDROP);
						// The parsed paths are split on CRLF, one per line, and any line that is
						// neither an existing directory nor an existing file is skipped.
						var filePaths = phdrop?.BlobData != null ? ClipsRepository.ParseHDropPaths(phdrop.BlobData) : null;

						if (!string.IsNullOrEmpty(filePaths))
						{
							string[] lines = filePaths.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
							List<IStorageItem> storageItems = new List<IStorageItem>();

							foreach (var line in lines)
							{
								if (Directory.Exists(line))
								{
									storageItems.Add(await StorageFolder.GetFolderFromPathAsync(line));
								}
								else if (File.Exists(line))
								{
									storageItems.Add(await StorageFile.GetFileFromPathAsync(line));
								}
							}

							if (storageItems.Any())
							{
								pkg.SetStorageItems(storageItems);
								pkg.RequestedOperation = operation;
								ret = true;
							}
						}
						break;
					case ResourceType.ProprietoryClipboardResourceType:
						break;
					case ResourceType.TextClipboardResourceType:
						string text = ClipsService.GetClipText(clip);
						if (!string.IsNullOrEmpty(text))
						{
							pkg.SetText(text);
							pkg.RequestedOperation = operation;
							ret = true;
						}
						break;
					case ResourceType.ImageClipboardResourceType:
						// The sub-resource marked Pick is used if it is a supported image;
						// otherwise the first supported one in stored order is used.
						SubResource? pickedBlob = clip.SubResources.FirstOrDefault(s => s.Pick);
						var imageBlob = IsSupportedImageBlob(pickedBlob)
							? pickedBlob
							: clip.SubResources.FirstOrDefault(IsSupportedImageBlob);

						// Anything that is not DIB is treated as PNG, matching
						// IsSupportedImageBlob, which only accepts DIB formats or PNG-named ones.
						// DIB data is converted to BMP bytes first.
						bool isPng = imageBlob != null && !ImageHelper.IsDibFormat(imageBlob.Format);
						byte[]? imageBytes = imageBlob == null
							? null
							: (isPng ? imageBlob.BlobData : ImageHelper.ConvertDibToBmp(imageBlob.BlobData!));

						if (imageBytes != null)
						{
							var ext = isPng ? ".png" : ".bmp";
							// The name depends only on the clip id and extension, e.g. clip 42 as
							// PNG gives CydeniaClip_42.png in the temp folder. Repeated drags of
							// one clip therefore overwrite a single file, and the list keeps one
							// entry for it.
							var tempFile = Path.Combine(Path.GetTempPath(), $"CydeniaClip_{clip.Id}{ext}");
							File.WriteAllBytes(tempFile, imageBytes);
							if (!_dragDropTempFiles.Contains(tempFile))
								_dragDropTempFiles.Add(tempFile);
							StorageFile storageFile = await StorageFile.GetFileFromPathAsync(tempFile);
							pkg.SetStorageItems(new List<IStorageItem> { storageFile });

							// The same bytes are also set as a bitmap, so targets that take images
							// rather than files still get the picture. Seek(0) rewinds after the
							// write so the reader starts at the first byte.
							var stream = new InMemoryRandomAccessStream();
							await stream.WriteAsync(imageBytes.AsBuffer());
							stream.Seek(0);
							pkg.SetBitmap(RandomAccessStreamReference.CreateFromStream(stream));
							pkg.RequestedOperation = operation;
							ret = true;
						}
						break;
				}
			}
			catch (Exception)
			{ }

			return ret;
		}

		/// <summary>
		/// Iterates over a copy because entries are removed inside the loop; a file whose deletion
		/// throws stays listed for the next call.
		/// </summary>
		public void CleanupDragDropTempFiles()
		{
			if (!_dragDropTempFiles.Any())
				return;

			foreach(var file in _dragDropTempFiles.ToList())
			{
				try
				{
					if (File.Exists(file))
						File.Delete(file);
					_dragDropTempFiles.Remove(file);
				}
				catch(Exception)
				{ }
			}

		}

		/// <summary>
		/// True only for non-empty data whose format is DIB according to ImageHelper, or whose
		/// format name contains "png" in any letter case.
		/// </summary>
		internal static bool IsSupportedImageBlob(SubResource? sr)
		{
			if (sr == null || sr.BlobData == null || sr.BlobData.Length == 0) return false;
			// DIB or PNG
			return ImageHelper.IsDibFormat(sr.Format)
				|| (sr.FormatName != null && sr.FormatName.IndexOf("png", StringComparison.OrdinalIgnoreCase) >= 0);
		}

		/// <summary>
		/// Each storage item becomes a Resource holding only its name and path; Folder and the
		/// other fields keep their defaults.
		/// </summary>
		public async Task<IEnumerable<Resource>> DataPackageToResources(DataPackageView dpView)
		{
			List<Resource> resources = new List<Resource>();

			var storageItems = await dpView.GetStorageItemsAsync();
			foreach (var item in storageItems)
			{
				Resource resource = new Resource { Name = item.Name, Address = item.Path };
				resources.Add(resource);
			}

			return resources;
		}

		/// <summary>
		/// If the first resource of fromResources (or of toResources when fromResources is null) is
		/// a clipboard entry, the method returns true and does nothing. Copy-type commands return
		/// directly. Paste, delete and rename take their result from the shell operation. Open-like
		/// commands then run ShellExecute once per source, so ret ends up as the last call's
		/// result.
		/// </summary>
		public async Task<bool> RunCommand(ResourceCommand cmd, IEnumerable<Resource>? fromResources, IEnumerable<Resource>? toResources)
		{
			IEnumerable<Resource>? resources = fromResources ?? toResources;
			if (resources != null && resources.Any() && resources.ElementAt(0).Category == ResourceCategory.Clipboard)
			{
				return true;
			}

			bool ret = false;
			if (cmd == ResourceCommand.CopyCommand || cmd == ResourceCommand.CutCommand || cmd == ResourceCommand.CopyAddressCommand)
			{
				var pkg = new DataPackage();
				// Cut requests Move, while copy and copy-address request Copy combined with Link.
				// The last argument switches the package to plain address text.
				if (!await ResourcesToDataPackage(pkg, fromResources,
					(cmd == ResourceCommand.CutCommand) ? DataPackageOperation.Move : DataPackageOperation.Copy | DataPackageOperation.Link,
					cmd == ResourceCommand.CopyAddressCommand))
				{
					return false;
				}

				Clipboard.SetContent(pkg);
				return true;
			}
			else if (cmd == ResourceCommand.PasteCommand)
			{
				List<string> toPaths = new List<string>();

				// paste always acts on the containing directory
				foreach (Resource resource in toResources)
				{
					string address = "";
					if (!resource.Folder)
					{
						address = PathRemoveFileName(resource.Address);
					}
					else
					{
						address = resource.Address;
					}
					// Lower-casing and the trailing separator let Distinct below merge targets
					// that differ only in letter case or a final separator, so each folder
					// receives the paste once.
					toPaths.Add(PathAddDirectorySeparator(address).ToLower());
				}
				DataPackageOperation operation = DataPackageOperation.Copy;
				// When no drop effect can be read, the paste is a copy.
				object clipboardOperation = await GetClipboardData("Preferred DropEffect");
				if (clipboardOperation != null)
				{
					// The clipboard's "Preferred DropEffect" value DROPEFFECT_MOVE marks a cut. Any
					// other value is pasted as a copy.
					operation = ((uint)clipboardOperation == (uint)DropEffects.DROPEFFECT_MOVE) ? DataPackageOperation.Move : DataPackageOperation.Copy;
				}

				DataPackageView dpView = Clipboard.GetContent();
				if (dpView.Contains(StandardDataFormats.StorageItems))
				{
					// With several distinct targets, ret holds only the last operation's result.
					foreach (string toPath in toPaths.Distinct())
					{
						ret = await ShellFileOperation(cmd, dpView, toPath, operation);
					}
				}
			}
			else if (cmd == ResourceCommand.DeleteCommand)
			{
				ret = await ShellFileOperation(cmd, fromResources, null);
			}
			else if (cmd == ResourceCommand.RenameCommand)
			{
				// An unchanged address, compared ignoring case, counts as success with no shell
				// call.
				Resource fromResource = fromResources.FirstOrDefault();
				Resource toResource = toResources.FirstOrDefault();
				if (string.Compare(fromResource.Address, toResource.Address, true) == 0)
				{
					return true;
				}
				ret = await ShellFileOperation(cmd, fromResources, toResources);
			}

			if (fromResources != null)
			{
				foreach (Resource fromResource in fromResources)
				{
					if (cmd == ResourceCommand.OpenCommand ||
						cmd == ResourceCommand.ExploreHereCommand ||
						cmd == ResourceCommand.OpenWithCommand ||
						cmd == ResourceCommand.CommandPromptHereCommand ||
						cmd == ResourceCommand.PropertiesCommand)
					{
						ret = ShellExecute(cmd, fromResource);
					}
				}
			}


			return ret;
		}

        /// <summary>
        /// Returns null when the format is missing or any exception occurs. Only "Preferred
        /// DropEffect" is decoded, as a UInt32 from the stream's first four bytes, so any other
        /// format id also yields null.
        /// </summary>
        private async Task<object?> GetClipboardData(string formatId)
		{
			object? ret = null;

			try
			{
				DataPackageView dpView = Clipboard.GetContent();
				if (!dpView.Contains(formatId))
					return ret;

				object data = await dpView.GetDataAsync(formatId);
				if (data != null && data is IRandomAccessStream ras)
				{
					var stream = ras.GetInputStreamAt(0);
					if (stream != null)
					{
						var buf = new Windows.Storage.Streams.Buffer((uint)ras.Size);
						if (buf != null)
						{
							await stream.ReadAsync(buf, (uint)ras.Size, InputStreamOptions.None);

							if (formatId == "Preferred DropEffect")
							{
								ret = BitConverter.ToUInt32(buf.ToArray(), 0);
							}
						}
					}
				}
			}
			catch (Exception)
			{ }

			return ret;
		}

		/// <summary>
		/// Turns the view's storage items into sources and toAddress into the single target, then
		/// hands both to the resource-list overload.
		/// </summary>
		public async Task<bool> ShellFileOperation(ResourceCommand cmd, DataPackageView dpView, string toAddress, DataPackageOperation operation = DataPackageOperation.None)
		{
			var toResource = new Resource();
			toResource.Address = toAddress;
			List<Resource> toResources = new List<Resource>();
			toResources.Add(toResource);
			var fromResources = await DataPackageToResources(dpView);
			return await ShellFileOperation(cmd, fromResources, toResources, operation);
		}

		/// <summary>
		/// Fills an SHFILEOPSTRUCT and calls SHFileOperation, allowing undo and skipping
		/// confirmation of new folders. For paste and delete, the source list has a null after each
		/// path and one more at the end, e.g. sources A and B give "A\0B\0\0". Success needs a zero
		/// return and no aborted operations.
		/// </summary>
		private async Task<bool> ShellFileOperation(ResourceCommand cmd, IEnumerable<Resource>? fromResources, IEnumerable<Resource>? toResources, DataPackageOperation operation = DataPackageOperation.None)
		{
			SHFILEOPSTRUCT lpFileOp = new();

			lpFileOp.hwnd = _parentHwnd;
			lpFileOp.fFlags = (short)(FileOperationFlags.FOF_ALLOWUNDO | FileOperationFlags.FOF_NOCONFIRMMKDIR);

			StringBuilder fromAddresses = new();
			StringBuilder toAddresses = new();

			if (cmd == ResourceCommand.PasteCommand || cmd == ResourceCommand.RenameCommand)
			{
				string toAddress = toResources.First().Address;

				if (cmd == ResourceCommand.PasteCommand)
				{
					foreach (Resource fromResource in fromResources)
					{
						fromAddresses.Append(fromResource.Address);
						fromAddresses.Append('\0');

						// Once the rename-on-collision flag is set, the folder comparison is
						// skipped for the remaining sources.
						if ((lpFileOp.fFlags & (short)FileOperationFlags.FOF_RENAMEONCOLLISION) == 0)
						{
							// A source that already sits in the target folder would collide with
							// itself, so rename-on-collision is switched on and the shell gives
							// the new item another name.
							string fromFolder = fromResource.Address;
							if (File.Exists(fromResource.Address))
							{
								fromFolder = PathRemoveFileName(fromResource.Address);
							}
							fromFolder = PathAddDirectorySeparator(fromFolder);
							// toAddress gains a trailing separator here, and that form is what
							// goes into pTo.
							toAddress = PathAddDirectorySeparator(toAddress);

							if (string.Compare(fromFolder, toAddress, true) == 0)
							{
								lpFileOp.fFlags |= (short)FileOperationFlags.FOF_RENAMEONCOLLISION;
							}
						}
					}
					fromAddresses.Append('\0');
				}
				if (cmd == ResourceCommand.RenameCommand)
				{
					fromAddresses.Append(fromResources.First().Address);
					fromAddresses.Append('\0');
				}
				toAddresses.Append(toAddress);
				toAddresses.Append('\0');
				lpFileOp.pTo = toAddresses.ToString();
			}
			else if (cmd == ResourceCommand.DeleteCommand)
			{
				foreach (var resource in fromResources)
				{
					fromAddresses.Append(resource.Address);
					fromAddresses.Append('\0');
				}
				fromAddresses.Append('\0');
				lpFileOp.pTo = null;
			}

			lpFileOp.pFrom = fromAddresses.ToString();

			switch (cmd)
			{
				case ResourceCommand.PasteCommand:
					// Link is pasted as a copy.
					switch (operation)
					{
						case DataPackageOperation.Move:
							lpFileOp.wFunc = (uint)FileFuncFlags.FO_MOVE;
							break;
						case DataPackageOperation.Copy:
							lpFileOp.wFunc = (uint)FileFuncFlags.FO_COPY;
							break;
						case DataPackageOperation.Link:
							lpFileOp.wFunc = (uint)FileFuncFlags.FO_COPY;
							break;
					}
					break;
				case ResourceCommand.DeleteCommand:
					lpFileOp.wFunc = (uint)FileFuncFlags.FO_DELETE;
					break;
				case ResourceCommand.RenameCommand:
					lpFileOp.wFunc = (uint)FileFuncFlags.FO_RENAME;
					break;
			}
			return SHFileOperation(ref lpFileOp) == 0 && !lpFileOp.fAnyOperationsAborted;
		}

		/// <summary>
		/// Runs one shell verb for a resource and returns whether ShellExecuteEx succeeded. A
		/// ShowCmd of 0 is replaced by SW_SHOW and written back to the resource. Opening a folder
		/// while a non-explorer file manager command line is configured is redirected to
		/// ExploreHere, so that program opens the folder.
		/// </summary>
		private bool ShellExecute(ResourceCommand cmd, Resource resource)
		{
			ResourceCommand originalCmd = cmd;
			string? command = null;
			string? arguments = null;
			bool bret = true;
			SHELLEXECUTEINFO lpExecInfo = new();
			lpExecInfo.cbSize = Marshal.SizeOf(typeof(SHELLEXECUTEINFO));
			lpExecInfo.fMask = 0;
			lpExecInfo.hwnd = _parentHwnd;

			if (resource.ShowCmd == 0)
				resource.ShowCmd = (int)ShowWindowFlags.SW_SHOW;

			string fileManagerCommandLine = _dataService.SettingsService.GetFileManagerCommandLine();
			if (cmd == ResourceCommand.OpenCommand && resource.Folder && !string.IsNullOrEmpty(fileManagerCommandLine))
			{
				PathSplit(fileManagerCommandLine, out command, out arguments);
				// The test looks for "\explorer.exe" in the lower-cased command line, so
				// "explorer.exe" without a preceding backslash does not match.
				if (!fileManagerCommandLine.ToLower().Contains("\\explorer.exe")) // don't use if it is explorer
				{
					cmd = ResourceCommand.ExploreHereCommand;
				}
			}

			switch (cmd)
			{
				case ResourceCommand.OpenCommand:
					// Entries from WindowsAppsSource report success without being launched.
					if (resource.Source == ResourceSource.WindowsAppsSource)
						return true;
					lpExecInfo.lpVerb = "open";
					lpExecInfo.lpFile = resource.Address;
					// A ShowCmd above SW_MAX falls back to SW_SHOW.
					if (resource.ShowCmd > (int)ShowWindowFlags.SW_MAX)
						resource.ShowCmd = (int)ShowWindowFlags.SW_SHOW;
					lpExecInfo.nShow = resource.ShowCmd;
					lpExecInfo.lpParameters = !string.IsNullOrEmpty(resource.Parameters) ? resource.Parameters : null;
					lpExecInfo.lpDirectory = !string.IsNullOrEmpty(resource.WorkingDirectory) ? resource.WorkingDirectory : null;
					break;
				case ResourceCommand.ExploreHereCommand:
					string resourceAddress = resource.Address;
					lpExecInfo.lpVerb = "open";
					lpExecInfo.nShow = (int)ShowWindowFlags.SW_SHOW;
					lpExecInfo.lpDirectory = null;
					PathSplit(fileManagerCommandLine, out command, out arguments);
					lpExecInfo.lpFile = command;
					// Only folders that reach ExploreHere directly, not through the Open redirect,
					// and only with a non-explorer command, pass through PathRemoveFileName before
					// being put into the arguments.
					if (resource.Folder && !command.ToLower().Contains("\\explorer.exe") && originalCmd != ResourceCommand.OpenCommand)
					{
						resourceAddress = PathRemoveFileName(resourceAddress);
					}
					lpExecInfo.lpParameters = ReplacePlaceholder(arguments, resourceAddress);
					break;
				case ResourceCommand.OpenWithCommand:
					lpExecInfo.lpVerb = "open";
					// The Open With command line comes from the registry; if that value is absent,
					// nothing runs and false is returned.
					string? openAsCommand = (string?)Registry.GetValue("HKEY_CLASSES_ROOT\\Unknown\\Shell\\OpenAs\\Command", null, null);
					if (openAsCommand != null)
					{
						PathSplit(openAsCommand, out command, out arguments);
						lpExecInfo.lpFile = command;
						lpExecInfo.lpParameters = ReplacePlaceholder(arguments, resource.Address);
						lpExecInfo.lpDirectory = null;
						lpExecInfo.nShow = (int)ShowWindowFlags.SW_SHOW;
					}
					else
					{
						bret = false;
					}
					break;
				case ResourceCommand.PropertiesCommand:
					lpExecInfo.lpVerb = "properties";
					lpExecInfo.fMask |= (uint)InfoMasks.SEE_MASK_INVOKEIDLIST;
					lpExecInfo.lpFile = resource.Address;
					lpExecInfo.lpParameters = null;
					lpExecInfo.lpDirectory = null;
					lpExecInfo.nShow = (int)ShowWindowFlags.SW_SHOW;
					break;
				case ResourceCommand.CommandPromptHereCommand:
					string? shell = _dataService.SettingsService.GetCommandPromptCommandLine();
					string? cmdPromptWorkingDirectory = resource.Address;
					PathSplit(shell, out command, out arguments);

					// For a file, the prompt starts in its folder, with a trailing separator
					// added; a folder uses its own address. The same path also replaces %1 in the
					// configured arguments.
					if (!resource.Folder && !string.IsNullOrEmpty(cmdPromptWorkingDirectory))
					{
						cmdPromptWorkingDirectory = PathRemoveFileName(cmdPromptWorkingDirectory);
						if (!cmdPromptWorkingDirectory.EndsWith(Path.DirectorySeparatorChar))
						{
							cmdPromptWorkingDirectory += Path.DirectorySeparatorChar;
						}
					}
					arguments = ReplacePlaceholder(arguments, cmdPromptWorkingDirectory);
					lpExecInfo.lpFile = command;
					lpExecInfo.lpParameters = arguments;
					lpExecInfo.lpDirectory = cmdPromptWorkingDirectory;
					lpExecInfo.nShow = (int)ShowWindowFlags.SW_SHOW;
					break;
			}

			if (!bret)
				return false;

			bret = ShellExecuteEx(ref lpExecInfo);
			if (!bret)
			{
				uint lastError = GetLastError();
				if (cmd == ResourceCommand.OpenCommand)
				{
					// If opening fails with either of these two error codes, the launch is retried
					// once with the "edit" verb.
					if (lastError == 1155 || lastError == 0x800401F5)
					{
						lpExecInfo.lpVerb = "edit";
						bret = ShellExecuteEx(ref lpExecInfo);
					}
				}
				if (!bret)
				{
					lastError = GetLastError();
				}
			}
			return bret;
		}

		/// <summary>
		/// If the template already has %1 in quotes, the path goes in as is; a bare %1 gets quotes
		/// added. For example, /e,%1 with C:\x gives /e,"C:\x". Every %1 is replaced, and a
		/// template without %1 is returned unchanged.
		/// </summary>
		private string? ReplacePlaceholder(string? arguments, string? path)
		{
			if (arguments.Contains("\"%1\""))
			{
				return arguments.Replace("%1", path);
			}
	
			if (arguments.Contains("%1"))
			{
				return arguments.Replace("%1", $"\"{path}\"");
			}

			return arguments;
		}
	}
}

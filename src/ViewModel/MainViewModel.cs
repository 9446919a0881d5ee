/*
 * Loads and saves the main window's layout and preferences, and holds the tag trees the UI binds
 * to. The constructor calls Load, which sets up the data service and applies a layout reset if
 * requested. It then reads window flags, rectangles, zoom and pane JSON from the settings
 * repository, lets LoadTabs make sure the four built-in tabs exist, and finally builds both tag
 * trees. Save writes back only the items flagged Modified, clears each flag after its write, and
 * does nothing until indexing completes unless the app is shutting down. AddTagToTreeViewModel and
 * RemoveTag keep Tags and ClipsTags in step with tag changes, and stored window rectangles are
 * swapped for defaults derived from the primary work area when they no longer fall on a display.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Cydenia.Model;
using Cydenia.Extensions;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using CommunityToolkit.Mvvm.Input;
using Windows.ApplicationModel.Resources;
using Microsoft.UI.Xaml.Navigation;
using Microsoft.UI.Windowing;
using Microsoft.UI;
using Microsoft.UI.Input;
using Microsoft.UI.Xaml.Media;
using Windows.Graphics;
using WinRT.Interop;
using Windows.Foundation;
using Cydenia.Services;
using System.Runtime.InteropServices.WindowsRuntime;
using System.IO;
using System.Text.Json;
using System.ComponentModel;

namespace Cydenia.ViewModel
{
	/// <summary>
	/// Only ZoomLevel, Tags and ClipsTags raise change notifications; the other properties are
	/// plain auto-properties, so bindings to them don't refresh when they are set.
	/// </summary>
	public class MainViewModel : ViewModelBase
	{
		private DataService _dataService;
        private ObservableCollection<TreeItemViewModel> _tags;
        private ObservableCollection<TreeItemViewModel> _clipsTags;
        private int _zoomLevel = 100;


        public bool MainWindowStayOnTop { get; set; }
        public bool MainWindowAutoHide { get; set; }

		/// <summary>
		/// Set to 0 in the constructor; it is neither read from nor written to settings here.
		/// </summary>
		public int MainWindowAutoHideDisabledCount { get; set; }

        public bool MainWindowMaximized { get; set; }
        public int ZoomLevel
        {
            get { return _zoomLevel; }
            set 
            {
                // Only a real change raises the notification, so assigning the current value again
                // raises no ZoomLevel event.
                if (_zoomLevel != value)
                {
                    _zoomLevel = value;
					RaisePropertyChanged("ZoomLevel");
                }
            }
        }

        public bool PreviewWindowStayOnTop { get; set; }
        public RectInt32 MainWindowRectNormal { get; set; }
        public RectInt32 PreviewWindowRectNormal { get; set; }
		public RectInt32 DeskbarRectNormal { get; set; }

		public bool DeskbarStayOnTop { get; set; }
		public bool DeskbarAutoSlide { get; set; }
		public Pane TagsPane { get; set; }
        public Pane NotePane { get; set; }
        /// <summary>
        /// Gates the write of every window-level setting in Save; none of the setters above sets
        /// it, so callers must set it themselves after changing those properties.
        /// </summary>
        public bool Modified { get; set; }
        /// <summary>
        /// Filled by LoadTabs during construction; Save iterates it without a null check.
        /// </summary>
        public List<Tab> Tabs { get; set; }

		public MainViewModel(DataService dataService) 
		{
			_dataService = dataService;
			MainWindowAutoHideDisabledCount = 0;
			// Load runs inside the constructor, so building this view model calls SetupService and
			// reads every setting synchronously.
			Load();
		}

        public ObservableCollection<TreeItemViewModel> Tags
        {
            get { return _tags; }
            set 
            {
                _tags = value;
				RaisePropertyChanged("Tags");
            }
        }

        public ObservableCollection<TreeItemViewModel> ClipsTags
        {
            get { return _clipsTags; }
            set
            {
                _clipsTags = value;
                RaisePropertyChanged("ClipsTags");
            }
        }

        public TreeItemViewModel DraggedTag { get; set; }

		private void Load()
		{
            var paneJson = "";
            
            // SetupService comes before any settings read, and ResetLayouts comes before the
            // layout settings are read, so a reset takes effect in this same load.
            _dataService.SetupService();

            // Apply command line args.

			if(Globals.App.CommandLineArgs.ResetLayouts)
			{
				_dataService.SettingsService.ResetLayouts();
			}

            MainWindowStayOnTop = _dataService.SettingsRepository.GetSetting("mainWindowStayOnTop", false);
            MainWindowAutoHide = _dataService.SettingsRepository.GetSetting("mainWindowAutoHide", false);
            MainWindowMaximized = _dataService.SettingsRepository.GetSetting("mainWindowMaximized", false);
            MainWindowRectNormal = GetMainWindowRect();

			var zoomLevel = 100;
			
			// The third argument is the default of 100; going through the ZoomLevel setter raises
			// a notification only when the stored value differs from the field's initial 100.
			_dataService.SettingsRepository.GetSetting("mainWindowZoomLevel", ref zoomLevel, 100);
			ZoomLevel = zoomLevel;

            PreviewWindowStayOnTop = _dataService.SettingsRepository.GetSetting("previewWindowStayOnTop", true);
            PreviewWindowRectNormal = GetPreviewWindowRect();

            DeskbarStayOnTop = _dataService.SettingsRepository.GetSetting("deskbarStayOnTop", true);
            DeskbarAutoSlide = _dataService.SettingsRepository.GetSetting("deskbarAutoSlide", true);
            DeskbarRectNormal = GetDeskbarWindowRect();
			
            _dataService.SettingsRepository.GetSetting("tagsPaneJson", ref paneJson);

            // A null or empty string means no saved pane, so a fresh tags pane is built instead of
            // deserializing.
            if (!String.IsNullOrEmpty(paneJson))
            {
                TagsPane = JsonSerializer.Deserialize<Pane>(paneJson);
            }
            else
            {
                TagsPane = new Pane(PaneType.TagsPane, TabType.AnyTab);
            }

            // paneJson is cleared first, so a missing notePaneJson gives a new notes pane instead
            // of the tags pane's JSON.
            paneJson = "";
            _dataService.SettingsRepository.GetSetting("notePaneJson", ref paneJson);

            if (!String.IsNullOrEmpty(paneJson))
            {
                NotePane = JsonSerializer.Deserialize<Pane>(paneJson);
            }
            else
            {
                NotePane = new Pane(PaneType.NotePane, TabType.AnyTab);
            }


			// Restore tabs:

            LoadTabs();
            // Assigning through the properties raises the Tags and ClipsTags notifications.
            Tags = _dataService.CreateTagsTree();
			ClipsTags = _dataService.CreateClipsTagsTree();
        }

		/// <summary>
		/// Saves the view model preferences to the database.
		/// </summary>
		public void Save(bool shuttingDown = false) 
		{
			// NOTE: Settings are not saved until indexing is complete, unless shutting down.
			
			if (!shuttingDown && !_dataService.SettingsService.IsIndexingComplete())
			{
				// Returning early leaves every Modified flag set, so the pending changes are
				// written by a later Save once indexing is complete.
				return;
			}

			// Exceptions are caught and dropped; items written before the failure have their flags
			// cleared, while the rest stay flagged for the next Save.
			try
			{
				// Save tabs that changed:

				foreach (var tab in this.Tabs)
				{
					// Clearing the flag after a successful write means each change is stored only
					// once.
					if (tab.Modified)
					{
						_dataService.SettingsRepository.AddUpdateTab(tab);
						tab.Modified = false;
					}
				}

				// Save main window state:
				
				if (this.TagsPane.Modified)
                {
                    _dataService.SettingsRepository.AddUpdateSetting("tagsPaneJson", 
						JsonSerializer.Serialize<Pane>(this.TagsPane));
                    this.TagsPane.Modified = false;
                }

                if (this.NotePane.Modified)
				{
					_dataService.SettingsRepository.AddUpdateSetting("notePaneJson",
						JsonSerializer.Serialize<Pane>(this.NotePane));
					this.NotePane.Modified = false;
				}

				if (Modified)
				{
					_dataService.SettingsRepository.AddUpdateSetting("mainWindowStayOnTop", MainWindowStayOnTop);
					_dataService.SettingsRepository.AddUpdateSetting("mainWindowAutoHide", MainWindowAutoHide);
					_dataService.SettingsRepository.AddUpdateSetting("mainWindowMaximized", MainWindowMaximized);
					_dataService.SettingsRepository.AddUpdateSetting("mainWindowRectNormal", MainWindowRectNormal);
					_dataService.SettingsRepository.AddUpdateSetting("mainWindowZoomLevel", ZoomLevel);

					_dataService.SettingsRepository.AddUpdateSetting("previewWindowStayOnTop", PreviewWindowStayOnTop);
					_dataService.SettingsRepository.AddUpdateSetting("previewWindowRectNormal", PreviewWindowRectNormal);

					_dataService.SettingsRepository.AddUpdateSetting("deskbarRectNormal", DeskbarRectNormal);
					_dataService.SettingsRepository.AddUpdateSetting("deskbarStayOnTop", DeskbarStayOnTop);
					_dataService.SettingsRepository.AddUpdateSetting("deskbarAutoSlide", DeskbarAutoSlide);

					// Cleared only after all ten settings have been written, so a failure part-way
					// leaves the whole group flagged.
					Modified = false;
				}
            }
			catch (Exception)
			{
			}
		}
		public void LoadTabs()
		{
			// Tabs keeps the order the repository returns; each built-in tab is then found by
			// type, and a missing one is created, stored and inserted at its fixed index 0 to 3.
			Tabs = _dataService.SettingsRepository.GetTabs().ToList();

			// FirstOrDefault means only the first tab of a type is used; any further tab of the
			// same type is left untouched.
			var filesTab = Tabs.Where(t => t.Type == TabType.FilesTab).FirstOrDefault();
			
			if (filesTab == null)
			{
				filesTab = new Tab
				{
					Name = "FilesTab_Title".GetResourceString().ToUpper(),
					AddedOn = DateTimeOffset.UtcNow,
					Category = ResourceCategory.Files,
					Type = TabType.FilesTab,
					AddressType = AddressType.AllFiles,
					SortBy = SortBy.DateAccessed,
					SortOrder = SortOrder.Descending,
					Position = 0,
					PreviewPane = new Pane(PaneType.PreviewPane, TabType.FilesTab),
					UpdatedOn = DateTimeOffset.UtcNow,
					UsedOn = DateTimeOffset.UtcNow,
					Pinned = false
				};

				_dataService.SettingsRepository.AddUpdateTab(filesTab);
				// Each earlier built-in tab is guaranteed present before the next insert, so the
				// list holds at least N items before Insert(N) and these inserts stay in range.
				Tabs.Insert(0, filesTab);

			}

			// Runs whether the files tab was loaded or just created; the browse and clipboard tabs
			// get no such call.
			filesTab.ResetSortOrder();

			var foldersTab = Tabs.Where(t => t.Type == TabType.FoldersTab).FirstOrDefault();

			if (foldersTab == null)
			{
				foldersTab = new Tab
				{
					Name = "FoldersTab_Title".GetResourceString().ToUpper(),
					AddedOn = DateTimeOffset.UtcNow,
					Category = ResourceCategory.Folders,
					Type = TabType.FoldersTab,
					AddressType = AddressType.AllFolders,
					SortBy = SortBy.DateAccessed,
					SortOrder = SortOrder.Descending,
					Position = 1,
					PreviewPane = new Pane(PaneType.PreviewPane, TabType.FoldersTab),
					UpdatedOn = DateTimeOffset.UtcNow,
					UsedOn = DateTimeOffset.UtcNow,
					Pinned = false
				};

				_dataService.SettingsRepository.AddUpdateTab(foldersTab);
				Tabs.Insert(1, foldersTab);

			}

			foldersTab.ResetSortOrder();

			var browseTab = Tabs.Where(t => t.Type == TabType.BrowseTab).FirstOrDefault();
			// The Documents folder is both the address of a new browse tab and the fallback for a
			// stored browse tab whose Address is null or empty.
			var defaultBrowseTabPath = System.Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);

			if (browseTab == null)
			{
				browseTab = new Tab
				{
					Name = "BrowseTab_Title".GetResourceString().ToUpper(),
					AddedOn = DateTimeOffset.UtcNow,
					Category = ResourceCategory.FilesAndFolders,
					Type = TabType.BrowseTab,
					Address = defaultBrowseTabPath,
					AddressType = AddressType.SingleFolder,
					SortBy = SortBy.Name,
					SortOrder = SortOrder.Ascending,
					Position = 2,
					PreviewPane = new Pane(PaneType.PreviewPane, TabType.BrowseTab),
					UpdatedOn = DateTimeOffset.UtcNow,
					UsedOn = DateTimeOffset.UtcNow,
					Pinned = false
				};

				_dataService.SettingsRepository.AddUpdateTab(browseTab);
				Tabs.Insert(2, browseTab);
			}

			if (String.IsNullOrEmpty(browseTab.Address))
			{
				browseTab.Address = defaultBrowseTabPath;
			}


			var clipboardTab = Tabs.Where(t => t.Type == TabType.ClipboardTab).FirstOrDefault();

			if (clipboardTab == null)
			{
				clipboardTab = new Tab
				{
					Name = "ClipboardTab_Title".GetResourceString().ToUpper(),
					AddedOn = DateTimeOffset.UtcNow,
					Category = ResourceCategory.Clipboard,
					Type = TabType.ClipboardTab,
					AddressType = AddressType.NoAddress,
					SortBy = SortBy.DateAdded,
					SortOrder = SortOrder.Descending,
					Position = 3,
					PreviewPane = new Pane(PaneType.PreviewPane, TabType.ClipboardTab),
					UpdatedOn = DateTimeOffset.UtcNow,
					UsedOn = DateTimeOffset.UtcNow,
					Pinned = false
				};

				_dataService.SettingsRepository.AddUpdateTab(clipboardTab);
				Tabs.Insert(3, clipboardTab);

			}
		}

		/// <summary>
		/// Adds the tag to the tags tree (or the clips tags tree), walking its path. Each path segment is matched
		/// against the existing tree items; a segment not yet in the tree is looked up among the category tags
		/// and added, keeping the level sorted by name.
		/// </summary>
		/// <param name="t"></param>
		/// <param name="clipboard"></param>
		/// <returns>Always true.</returns>
		public bool AddTagToTreeViewModel(Tag t, bool clipboard)
		{
			// i is the index of the next '/', j is the start of the current segment, and done
			// marks the last segment.
			var i = -1;
			var j = 0;
			var done = false;

			// Trailing slashes are trimmed, so "a/b/" ends with segment "b" rather than an empty
			// one.
			var path = t.Path.TrimEnd('/');

			var tags = clipboard ? ClipsTags : Tags;

            TreeItemViewModel parent = null;

			do
			{
				var tagName = "";

				// Example: for "Work/Projects", i=4 gives "Work" and j=5; the next search returns
				// -1, giving "Projects" and setting done.
				i = path.IndexOf('/', j);

				if (i >= 0)
				{
					tagName = path.Substring(j, i - j);
					j = i + 1;
				}
				else
				{
					// If no / found: Path ends with tag name.
					tagName = path.Substring(j);
					done = true;
				}

				// Empty segments, for example from "a//b" or a leading '/', are skipped and leave
				// parent unchanged.
				if (!String.IsNullOrEmpty(tagName))
				{
					var tagAdded = false;
					
					foreach (var tag in tags)
					{
						// The compare ignores case, matching the ToLower lookup among the category
						// tags below.
						if (String.Compare(tag.Tag.Name, tagName, true) == 0)
						{
							if (done)
							{
								// The last segment already exists at this level, so nothing is
								// added.
								return true; // Already in tree.
							}

                            tags = tag.Children; // tagName matches, make it the parent for subsequent children.
							parent = tag;
                            tagAdded = true; // tagName matches, stop adding it.
                            break;
						}
					}

					// If no category tag has this name, nothing is added and the walk stays at the
					// same level, so the next segment is looked up among the current children.
					if (!tagAdded)
					{
						var localTag = clipboard ? _dataService.ClipsCategoryTags.Find(it => it.Name.ToLower() == tagName.ToLower()) :
							_dataService.CategoryTags.Find(it => it.Name.ToLower() == tagName.ToLower());
						
						if (localTag != null)
						{
							var item = new TreeItemViewModel(localTag);
							// The item is added, then the level is re-sorted into a new
							// collection: at the top this goes through the Tags or ClipsTags
							// setter and raises a notification, and deeper down parent.Children is
							// replaced.
							tags.Add(item);

							if (parent == null)
							{
								if (clipboard)
								{
									ClipsTags = new ObservableCollection<TreeItemViewModel>(ClipsTags.OrderBy(it => it.Tag.Name));
								}
								else
								{
									Tags = new ObservableCollection<TreeItemViewModel>(Tags.OrderBy(it => it.Tag.Name));
								}
							}
							else
							{
								parent.Children = new ObservableCollection<TreeItemViewModel>(parent.Children.OrderBy(it => it.Tag.Name));
							}

							// The walk goes on in the new item's children.
							tags = item.Children;
							// The tags reference moves to the new item's children, so the walk
							// does not stay on the collection that the re-sort discarded.
							parent = item;
						}
                    }
				}
			}
			while (!done);

			return true;
		}

		/// <summary>
		/// Removes the tag from the tags tree (or the clips tags tree) recursively.
		/// </summary>
		/// <param name="t"></param>
		/// <returns>True if the tag was found and removed.</returns>
		public bool RemoveTag(Tag t)
		{
			// Clipboard-category tags live in ClipsTags and all others in Tags; the top level is
			// matched by Tag reference first, then each top item's RemoveChildTag is tried until
			// one reports success.
			var top = (t.Category == ResourceCategory.Clipboard) ? ClipsTags : Tags;
			var tag = top.FirstOrDefault(o => o.Tag == t);

			if (tag != null)
			{
				top.Remove(tag);
				return true;
			}

			foreach (var o in top)
			{
				if (o.RemoveChildTag(t))
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Offset 800x200 from the top-left of the primary work area.
		/// </summary>
		private RectInt32 GetDefaultPreviewWindowRect()
		{
			var displayArea = DisplayArea.Primary;
			var left = displayArea.WorkArea.X + 800;
			var top = displayArea.WorkArea.Y + 200;
			
			return new RectInt32(left, top, AppConstants.PREVIEWWINDOW_WIDTH, AppConstants.PREVIEWWINDOW_HEIGHT);			
		}

		private RectInt32 GetPreviewWindowRect()
		{
			var rect = new RectInt32(0, 0, 10, 10);
			// A saved rect is kept only when some display contains the midpoint of its top edge.
			// Example: X=-2000, Y=100, Width=1000 tests (-1500,100), and with no monitor there the
			// default is used.
			if (!Globals.App.DataService.SettingsRepository.GetSetting("previewWindowRectNormal", ref rect) || 
				DisplayArea.GetFromPoint(new PointInt32(rect.X + (rect.Width / 2), rect.Y), DisplayAreaFallback.None) == null)
			{
				rect = GetDefaultPreviewWindowRect();
			}

			return rect;
		}

		private RectInt32 GetDefaultMainWindowRect()
		{
			var displayArea = DisplayArea.Primary;
            var left = displayArea.WorkArea.X + 300;
            var top = displayArea.WorkArea.Y + 200;

			return new RectInt32(left, top, AppConstants.MAINWINDOW_WIDTH, AppConstants.MAINWINDOW_HEIGHT);            
        }

		private RectInt32 GetMainWindowRect()
		{
			var rect = new RectInt32(0,0,0,0);
			// Same top-edge-midpoint check as for the preview window, falling back to an offset of
			// 300x200 from the primary work area.
			if(!_dataService.SettingsRepository.GetSetting("mainWindowRectNormal", ref rect) || 
				DisplayArea.GetFromPoint(new PointInt32(rect.X + (rect.Width / 2), rect.Y), DisplayAreaFallback.None) == null)
			{
				rect = GetDefaultMainWindowRect();
			}

			return rect;
		}

		public void ResetMainWindowRect()
		{
			// Only the property changes here; Modified is not set, so persisting the reset is left
			// to the caller.
			MainWindowRectNormal = GetDefaultMainWindowRect();
		}

		public void ResetPreviewWindowRect()
		{
			PreviewWindowRectNormal = GetDefaultPreviewWindowRect();
		}

		public void ResetDeskbarWindowRect()
		{
			DeskbarRectNormal = GetDefaultDeskbarWindowRect();
		}

		private RectInt32 GetDefaultDeskbarWindowRect()
		{
			var displayArea = DisplayArea.Primary;

			// With a right-side taskbar the deskbar sits flush with the work area's right edge, a
			// quarter of its height down; otherwise it sits at three quarters of its width along
			// the top. Example: a 1920x1040 work area at (0,0) gives Y=260 in the first case and
			// X=1440, Y=0 in the second.
			var taskbarOrientation = DeskbarWindow.GetTaskbarDirection();

			if (taskbarOrientation == TaskbarDirection.Right)
			{
				return new RectInt32(
				displayArea.WorkArea.X + displayArea.WorkArea.Width - AppConstants.DESKBARWINDOW_WIDTH,
				displayArea.WorkArea.Y + (displayArea.WorkArea.Height / 4), AppConstants.DESKBARWINDOW_WIDTH, AppConstants.DESKBARWINDOW_HEIGHT);
			}
			else
			{
				return new RectInt32(
				displayArea.WorkArea.X + (displayArea.WorkArea.Width * 3 / 4),
				displayArea.WorkArea.Y, AppConstants.DESKBARWINDOW_WIDTH, AppConstants.DESKBARWINDOW_HEIGHT);
			}
		}

		private RectInt32 GetDeskbarWindowRect()
		{
			var rect = new RectInt32(0, 0, 0, 0);

			// Unlike the other windows, both corners are tested, and the stored rect is kept if
			// either its top-left or its bottom-right corner lies on a display.
			if (!_dataService.SettingsRepository.GetSetting("deskbarRectNormal", ref rect))
			{
				rect = GetDefaultDeskbarWindowRect();
			}

			//Ensure location still on a monitor!
			var areaTopLeft = DisplayArea.GetFromPoint(new PointInt32(rect.X, rect.Y), DisplayAreaFallback.None);
			var areaBottomRight = DisplayArea.GetFromPoint(new PointInt32(rect.X + rect.Width, rect.Y + rect.Height), DisplayAreaFallback.None);

			if (areaTopLeft == null && areaBottomRight == null)
			{
				// must reset:
				rect = GetDefaultDeskbarWindowRect();
				
			    return rect;
			}

			return rect;
		}
	}
}

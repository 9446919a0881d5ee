/*
 * Path box that suggests folders as the user types and fills in the first matching folder name. On
 * each change made by the user, it splits the text at its last backslash, lists the subfolders of
 * that parent that start with the rest, and offers them as suggestions. The key-up handler records
 * whether the last key deleted text, and the next change reads that flag to turn autocompletion
 * off. Submitting raises QuerySubmitted for the host.
 */
using CommunityToolkit.WinUI;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Windows.System;

namespace Cydenia.Controls
{
    public partial class PathAutoSuggestControl : UserControl
    {
        public event EventHandler QuerySubmitted;

        public PathAutoSuggestControl()
        {
            this.InitializeComponent();
        }


        public string Text
        {
            // Null-guarded because the inner box may not exist yet before InitializeComponent has
            // run.
            get => PathAutoSuggestBox?.Text;
            set
            {
                if (PathAutoSuggestBox != null)
                {
                    PathAutoSuggestBox.Text = value;
                }
            }
        }

        private bool textWasDeleted;

        private void PathAutoSuggestBox_TextChanged(AutoSuggestBox sender, AutoSuggestBoxTextChangedEventArgs args)
        {
            // Skips changes made in code, such as the autocomplete assignment below, so they do
            // not trigger a second lookup.
            if (args.Reason == AutoSuggestionBoxTextChangeReason.ProgrammaticChange) return;

            string text = Text = sender.Text;
            List<DirectoryInfo> sugg = [];

            string[] dirs = null;
            // Empty or one-character text lists the drive roots.
            if (string.IsNullOrEmpty(text) || text.Length == 1)
            {
                // Root - show logical drives
                dirs = Directory.GetLogicalDrives();
            }
            else
            {
                // Get parent directory and search term
                string parent = string.Empty;
                // For "C:\Pro" the parent is "C:\" and the search is "Pro", which gives the
                // pattern "Pro*". Text without a backslash leaves dirs null, so the suggestion
                // list is cleared.
                int index = text.LastIndexOf('\\');

                if (index >= 0)
                {
                    parent = text.Substring(0, index + 1);
                    string search = "";
                    if (index < text.Length - 1)
                        search = text.Substring(index + 1);

                    try
                    {
                        DirectoryInfo d = new DirectoryInfo(parent);
                        if (d.Root != null)
                        {
                            // Exclude reparse points - for speed but also to avoid
                            // infinite loops when traversing symlinks
                            dirs = Directory.GetDirectories(parent, $"{search}*", new EnumerationOptions
                            {
                                AttributesToSkip = FileAttributes.ReparsePoint
                            });

                            // Autocompletes only after a typed character, not after Back or
                            // Delete, so the user can erase the filled-in part.
                            if (dirs.Any() && !string.IsNullOrEmpty(search) && !textWasDeleted)
                            {
                                // Autocomplete the path - set it in the textbox
                                PathAutoSuggestBox.Text = Text = dirs[0];

                                var textBox = sender.FindDescendant<TextBox>();
                                if (textBox != null)
                                {
                                    // The filled-in tail stays selected so further typing replaces
                                    // it; "C:\Pro" filled to "C:\Program Files" selects 10
                                    // characters starting at 6.
                                    textBox.SelectionStart = text.Length;
                                    textBox.SelectionLength = dirs[0].Length - text.Length;
                                }
                            }
                        }
                    }
                    catch (Exception) { }
                }
            }

            // The list is cleared first, and it is only set again when there are results, so no
            // results means no dropdown.
            PathAutoSuggestBox.ItemsSource = null;

            if (dirs != null)
            {
                foreach (string? dir in dirs)
                {
                    try
                    {
                        string sDir = dir;
                        // A trailing backslash makes FullName end in a separator, so a chosen
                        // suggestion is ready for typing the next folder name.
                        if (!sDir.EndsWith('\\'))
                        {
                            sDir += '\\';
                        }

                        sugg.Add(new DirectoryInfo(sDir));
                    }
                    catch (Exception) { }
                }

                if (sugg.Any())
                {
                    PathAutoSuggestBox.ItemsSource = sugg;
                }
            }
        }

        private void PathAutoSuggestBox_SuggestionChosen(AutoSuggestBox sender, AutoSuggestBoxSuggestionChosenEventArgs args)
        {
            PathAutoSuggestBox.Text = Text = ((DirectoryInfo)args.SelectedItem).FullName;
        }

        private void PathAutoSuggestBox_QuerySubmitted(AutoSuggestBox sender, AutoSuggestBoxQuerySubmittedEventArgs args)
        {
            PathAutoSuggestBox.Text = Text = args.QueryText;

            // The sender passed on is the inner AutoSuggestBox, not this control.
            QuerySubmitted(sender, new EventArgs());
        }

        private void PathAutoSuggestBox_KeyUp(object sender, Microsoft.UI.Xaml.Input.KeyRoutedEventArgs e)
        {
            // We need to monitor key up in order to be able to track
            // text deletion - this allows proper auto-completion handling
            if (e.Key == VirtualKey.Back ||
                e.Key == VirtualKey.Delete)
            {
                // This flag is read by the TextChanged that follows; any other key clears it.
                textWasDeleted = true;
            }
            else
            {
                textWasDeleted = false;
            }
        }

        public void FocusDelayed(bool selectAll = false)
        {
            // Focus is set after 100 ms instead of at once; the timer stops on its first tick, so
            // it fires only once.
            var dispatcherTimer = new DispatcherTimer();

            dispatcherTimer.Interval = TimeSpan.FromMilliseconds(100);
            dispatcherTimer.Tick += (sender, args) =>
            {
                dispatcherTimer.Stop();
                PathAutoSuggestBox.Focus(FocusState.Programmatic);

                if (selectAll)
                {
                    // Select-all goes through the inner TextBox that the AutoSuggestBox contains.
                    var textBox = PathAutoSuggestBox.FindDescendant<TextBox>();
                    if (textBox != null)
                    {
                        textBox.SelectAll();
                    }
                }
            };

            dispatcherTimer.Start();
        }
    }
}

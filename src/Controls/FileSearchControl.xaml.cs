/*
 * Provides a search box on an AutoSuggestBox that turns typing into debounced search requests,
 * raised through the QuerySubmitted event. Each text change restarts one DispatcherTimer whose
 * delay depends on the query length, and its tick submits the text once. A word starting with '#'
 * under the caret lists matching hash tags of the tab's category, while the keywords button and
 * Alt+Down list saved keyword tags headed by a "save current keywords" row. The public flags and
 * _suggestionSelectedText carry state between handlers. For example, arrow browsing only records a
 * chosen suggestion, and a later Enter applies it or saves the keywords.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using CommunityToolkit.WinUI;
using Cydenia.Data;
using Cydenia.Extensions;
using Cydenia.Interop;
using Cydenia.Model;
using Cydenia.Services;
using Cydenia.ViewModel;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Automation;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Windows.System;
using Windows.UI.Core;

namespace Cydenia.Controls;

public partial class FileSearchControl : UserControl
{
    /// <summary>
    /// Set on every text change and cleared after each submit; with search-on-Enter turned on,
    /// Enter only searches when this is true or a suggestion text is pending.
    /// </summary>
    public bool _textChangedSinceLastSearch = false;
    /// <summary>
    /// Set when Up or Down is pressed while the suggestion list is open, so the SuggestionChosen
    /// raised by arrow browsing only records the text instead of writing it into the box; Enter and
    /// ShowSuggestions reset it.
    /// </summary>
    public bool _upDownKeyPressed = false;
    /// <summary>
    /// Set when a delete box is pressed, so the SuggestionChosen raised by the same click returns
    /// early; the Tapped handler resets it.
    /// </summary>
    public bool _deletingKeyword = false;

    /// <summary>
    /// Taken from the App service provider in the constructor; supplies tag lists, repositories and
    /// settings to all handlers.
    /// </summary>
    private DataService? _dataService;

    public CategoryViewModel ViewModel { get; set; }

    public event EventHandler? QuerySubmitted;
    public event EventHandler? DownKeyPressed;

    /// <summary>
    /// Mirrors the box text; AssignSearchText and each submit update it.
    /// </summary>
    public string? Text { get; set; }

    public string? PlaceholderText
    {
        get => FileSearchTextBox.PlaceholderText;
        set
        {
            FileSearchTextBox.PlaceholderText = value;
            // The placeholder also becomes the box's accessible name.
            AutomationProperties.SetName(FileSearchTextBox, value);
        }
    }

    /// <summary>
    /// Text a chosen suggestion would put in the box, applied by Enter in KeyUp; empty means
    /// nothing is pending, and any text change clears it.
    /// </summary>
    public string? _suggestionSelectedText = String.Empty;

    /// <summary>
    /// Debounce timer: TextChanged stops it, sets a delay from the query length and restarts it,
    /// and its tick submits once.
    /// </summary>
    private DispatcherTimer _searchTimer = new DispatcherTimer();
    /// <summary>
    /// Cancelled and replaced each time TextChanged schedules a new search.
    /// </summary>
    private CancellationTokenSource _keypressCancellationTokenSource = new CancellationTokenSource();
    public FileSearchControl()
    {
        this.InitializeComponent();
        _dataService = App.DiServiceProvider.GetService<DataService>();

        // Initial value only; TextChanged sets the interval before every start.
        _searchTimer.Interval = TimeSpan.FromMilliseconds(350);
        _searchTimer.Tick += SearchTimer_Tick;
    }

    private void FileSearchControl_Loaded(object? sender, RoutedEventArgs e)
    {

    }

    /// <summary>
    /// Opens the full list: keyword tags, or hash tags if the caret sits in a #word.
    /// </summary>
    private void RecentKeywordsButton_Click(object sender, RoutedEventArgs e)
    {
        ShowSuggestions(false, out Tag? exactMatchTag);
    }

    /// <summary>
    /// Fills ItemsSource from the word under the caret and returns true only if a non-empty list
    /// was set. For a #word it lists the category's hash tags whose Path contains the rest, and it
    /// sets exactMatchTag to a case-insensitive exact match. Otherwise, unless onlyShowIfTag is
    /// set, it lists keyword tags for the whole trimmed text. On the clipboard tab the clip tags
    /// and repository are used.
    /// </summary>
    private bool ShowSuggestions(bool onlyShowIfTag, out Tag? exactMatchTag)
    {
        var search = FileSearchTextBox;
        bool suggestionsShown = false;
        exactMatchTag = null;
        // The inner TextBox supplies the caret position; without it nothing is shown and the list
        // is cleared.
        var inputTextBox = search.FindDescendant<TextBox>();
        if (inputTextBox is not null)
        {
            string focusedWord = inputTextBox.GetFocusedWord(out int wordStart, out int wordEnd);
            List<Tag>? source = null;
            if (focusedWord.StartsWith('#'))
            {
                // show hash tags suggestions
                var tags  = (ViewModel.Tab.Category == ResourceCategory.Clipboard) ? 
                    _dataService.ClipsCategoryTags : _dataService.CategoryTags;
                // Drops the '#' and lower-cases the rest for the Contains match, e.g. "#Sum"
                // becomes "sum"; a lone "#" gives "", which matches every hash tag.
                string justTag = focusedWord.Substring(1).ToLower();
                source = tags
                    .Where(t => t.Type == TagType.HashTag && t.Path.ToLower().Contains(justTag))
                    .OrderBy(t => t.Path)
                    .ToList();
                if (source is not null)
                {
                    // Case-insensitive equality; if several tags match, ordering by Path makes
                    // FirstOrDefault return the alphabetically first.
                    exactMatchTag = tags.Where(t =>
                        t.Type == TagType.HashTag &&
                        string.Equals(t.Path, justTag, StringComparison.InvariantCultureIgnoreCase)).OrderBy(t => t.Path).FirstOrDefault();
                }
            }
            // While typing, onlyShowIfTag is true, so plain words open no list and only hashtags
            // pop up suggestions.
            if (!onlyShowIfTag && !focusedWord.StartsWith('#'))
            {
                // show recent keywords suggestions
                string lastKeywords = inputTextBox.Text.Trim();
                // Looks up keyword tags using the whole trimmed text, not just the focused word.
                source = (ViewModel.Tab.Category == ResourceCategory.Clipboard) ?
                    _dataService.ClipsRepository.FindTagsByKeywords(lastKeywords, ViewModel.Tab.Category).ToList() :
                    _dataService.FilesRepository.FindTagsByKeywords(lastKeywords, ViewModel.Tab.Category).ToList();

                source ??= new List<Tag>();
                // Placeholder row with Id 0 whose name and keywords are the localized save label;
                // other handlers compare text with the same label to treat it as "save" instead of
                // a query.
                Tag dummyKeyword = new Tag()
                {
                    Name = "Label_SaveCurrentKeywords".GetResourceString(),
                    Keywords = "Label_SaveCurrentKeywords".GetResourceString(),
                    Type = TagType.KeywordsTag,
                    Id = 0,
                    Category = ViewModel.Tab.Category,
                };

                // Placed at index 0 so the save row heads the list; it also makes this branch
                // always produce a non-empty list.
                source.Insert(0, dummyKeyword);


            }
            if (source is not null && source.Any())
            {
                suggestionsShown = true;
                // Keeps keyboard input in the text box, for example after the keywords button is
                // clicked.
                inputTextBox.Focus(FocusState.Programmatic);
                search.ItemsSource = source;
            }
            else
            {
                search.ItemsSource = null;
            }
        }
        if(!suggestionsShown)
        {
            search.ItemsSource = null;
        }
        _upDownKeyPressed = false;
        return suggestionsShown;
    }

    /// <summary>
    /// Decides on each edit whether to show suggestions and whether to schedule a search, and with
    /// what delay.
    /// </summary>
    private async void FileSearchTextBox_TextChanged(AutoSuggestBox sender, AutoSuggestBoxTextChangedEventArgs args)
    {
        bool searchNow = false;

        // Any edit drops a pending suggestion, so a later Enter searches what is actually typed.
        _suggestionSelectedText = "";
        _searchTimer.Stop();

        // Non-empty text set from code skips suggestions and goes straight to scheduling.
        if (args.Reason == AutoSuggestionBoxTextChangeReason.ProgrammaticChange
            && !string.IsNullOrEmpty(sender.Text))
        {
            searchNow = true;
        }

        _textChangedSinceLastSearch = true;

        bool suggestionsActive = false;
        string query = sender.Text.Trim();
        Tag? exactMatchTag = null;
        if (!searchNow && !string.IsNullOrEmpty(query)
                       && args.Reason == AutoSuggestionBoxTextChangeReason.UserInput)
        {
            suggestionsActive = ShowSuggestions(true, out exactMatchTag);
        }

        if (!suggestionsActive)
        {
            sender.ItemsSource = null;
        }

        // && binds tighter than ||, so a search is scheduled when no list is open and the query
        // isn't one character long, or when a hashtag exactly matches a tag even though its list
        // is open. Example: "a" schedules nothing, and "#work" with a tag "work" schedules a
        // search.
        if (!suggestionsActive && query.Length != 1 || exactMatchTag is not null)
        {
            // With search-on-Enter turned on, only an emptied box schedules here, so clearing
            // reloads at once and other searches wait for Enter.
            if (!_dataService.SettingsService.SettingsGeneralViewModel.SearchOnEnterKey || query.Length == 0)
            {
                // Asks running repository work and the previous keypress token to stop before the
                // new search is scheduled.
                Cydenia.Data.BaseRespository.GetCancellationTokenSource().Cancel(false);
                _keypressCancellationTokenSource.Cancel();
                _keypressCancellationTokenSource = new CancellationTokenSource();
                _searchTimer.Interval = TimeSpan.FromMilliseconds(300);
                // Delay by length: 0 ms for empty, 500 ms for 2–3 characters, and 300 ms
                // otherwise.
                switch (query.Length)
                {
                    case 0:
                        _searchTimer.Interval = TimeSpan.FromMilliseconds(0);
                        break;
                    case 2:
                    case 3:
                        _searchTimer.Interval = TimeSpan.FromMilliseconds(500);
                        break;
                }
                _searchTimer.Start();
            }
        }
    }

    public string GetSearchText()
    {
        return FileSearchTextBox.Text;
    }

    /// <summary>
    /// One-shot 500 ms retry; SetSearchText calls it while the inner TextBox doesn't exist yet, so
    /// it keeps retrying until that TextBox appears.
    /// </summary>
    public void SetSearchTextDelayed(string text)
    {
        var timer = new DispatcherTimer();
        timer.Interval = TimeSpan.FromMilliseconds(500);
        timer.Tick += (object s, object e) =>
        {
            timer.Stop();
            SetSearchText(text);
        };
        timer.Start();
    }


    /// <summary>
    /// Setting the box text raises TextChanged as a programmatic change, which can schedule a
    /// search.
    /// </summary>
    private void AssignSearchText( string text)
    {
        Text = text;
        FileSearchTextBox.Text = text;
    }

    public void SetSearchText(string text)
    {
        var textBox = FileSearchTextBox.FindDescendant<TextBox>();
        if (textBox == null)
        {
            if (!string.IsNullOrEmpty(text))
            {
                SetSearchTextDelayed(text);
            }
            return;
        }

        // Passing the text already shown clears the box instead, which schedules an immediate
        // empty-query search.
        if (FileSearchTextBox.Text == text)
        {
            // query is the same, just refresh
            text = "";
        }
        // With Ctrl held, text is appended after a space and the caret moves to the end, e.g.
        // "cat" plus "dog" gives "cat dog".
        if (Keyboard.IsKeyDown(VirtualKey.Control) && !string.IsNullOrEmpty(text))
        {
            // add text to the end of existing query
            AssignSearchText(FileSearchTextBox.Text + (FileSearchTextBox.Text.Length == 0 ? "" : " ") + text);
            textBox.SelectionStart = FileSearchTextBox.Text.Length;
            textBox.SelectionLength = 0;
        }
        else
        {
            AssignSearchText(text);
        }
        textBox.FocusDelayed(100);
    }

    /// <summary>
    /// Raised both by clicking a row and by arrowing through rows; _upDownKeyPressed tells the two
    /// apart.
    /// </summary>
    private void FileSearchTextBox_SuggestionChosen(AutoSuggestBox sender,
        AutoSuggestBoxSuggestionChosenEventArgs args)
    {
        if (_deletingKeyword)
        {
            // on suggestion delete
            return;
        }
        var item = (Tag)args.SelectedItem;

        var textBox = sender.FindDescendant<TextBox>();
        if (textBox is not null)
        {
            // lets get the FocusedWord and work out where we should put the suggested text.
            var focusedWord = textBox.GetFocusedWord(out int wordStart, out int wordEnd);
            if (!string.IsNullOrEmpty(focusedWord)
                && focusedWord.StartsWith("#"))
            {
                // we need to include both start and end location in the queryText
                string newStr = sender.Text.Remove(wordStart, focusedWord.Length);
                newStr = newStr.Insert(wordStart, item.HashPath);
                _suggestionSelectedText = newStr;
            }
            else
            {
                // just put the full tag
                _suggestionSelectedText = item.HashPath;
            }



            // When the choice comes from arrow browsing, only _suggestionSelectedText is set;
            // Enter in KeyUp applies it.
            if (!_upDownKeyPressed)
            {
                // Text equal to the localized save label saves the current keywords instead of
                // replacing the box text.
                if (_suggestionSelectedText != "Label_SaveCurrentKeywords".GetResourceString())
                {
                    AssignSearchText(_suggestionSelectedText);
                }
                else
                {
                    SaveCurrentKeywords();
                }
            }

            textBox.Focus(FocusState.Keyboard);
        }
    }

    private void SearchTimer_Tick(object? sender, object e)
    {
        // Stopping first makes each scheduled search fire exactly once.
        _searchTimer.Stop();
        TriggerQuerySubmitted();
    }

    /// <summary>
    /// Copies the box text to Text, then submits. Text equal to the save label is cleared with no
    /// search, and a pending save row saves the keywords instead of searching. Otherwise
    /// QuerySubmitted is raised with the AutoSuggestBox as sender. The changed flag is reset even
    /// when nobody is subscribed.
    /// </summary>
    private void TriggerQuerySubmitted()
    {
        Text = FileSearchTextBox.Text;
        if (QuerySubmitted is not null)
        {
            if (Text == "Label_SaveCurrentKeywords".GetResourceString())
            {
                FileSearchTextBox.Text = "";
                return;
            }
            if (_suggestionSelectedText == "Label_SaveCurrentKeywords".GetResourceString())
            {
                SaveCurrentKeywords();
            }
            else
            {
                QuerySubmitted(FileSearchTextBox, new EventArgs());
            }
        }
        _textChangedSinceLastSearch = false;
    }

    private void FileSearchTextBox_QuerySubmitted(AutoSuggestBox sender, AutoSuggestBoxQuerySubmittedEventArgs args)
    {
        TriggerQuerySubmitted();
    }

    private void FileSearchTextBox_KeyDown(object sender, KeyRoutedEventArgs e)
    {
    }

    /// <summary>
    /// Escape first closes an open list; a second Escape empties the box, which schedules an
    /// immediate search.
    /// </summary>
    private void FileSearchTextBox_KeyUp(object sender, KeyRoutedEventArgs e)
    {
        if (e.Key == VirtualKey.Escape)
        {
            if (FileSearchTextBox.IsSuggestionListOpen)
            {
                FileSearchTextBox.IsSuggestionListOpen = false;
                e.Handled = true;
            }
            else if (!string.IsNullOrEmpty(FileSearchTextBox.Text))
            {
                AssignSearchText("");
                e.Handled = true;
            }
        }

        if (e.Key == VirtualKey.Enter)
        {
            // Enter searches when search-on-Enter is on and the text changed since the last
            // search, or when a browsed suggestion is pending.
            if ((_dataService.SettingsService.SettingsGeneralViewModel.SearchOnEnterKey && _textChangedSinceLastSearch)
                || !string.IsNullOrEmpty(_suggestionSelectedText))
            {
                // start the search on [enter] or when suggestion selected
                if (!string.IsNullOrEmpty(_suggestionSelectedText))
                {
                    // The save entry keeps the query in the box and saves it, as choosing it does.
                    if (_suggestionSelectedText != "Label_SaveCurrentKeywords".GetResourceString())
                    {
                        AssignSearchText(_suggestionSelectedText);
                    }
                    else
                    {
                        SaveCurrentKeywords();
                    }
                    // Cleared so the next Enter doesn't apply the same suggestion again.
                    _suggestionSelectedText = string.Empty;
                }
                TriggerQuerySubmitted();
                e.Handled = true;
            }
        }
    }

    /// <summary>
    /// Stores the box text as a keywords tag for the tab's category; the notification appears only
    /// when the returned value is positive.
    /// </summary>
    private void SaveCurrentKeywords()
    {
        if (_dataService.AddUpdateKeywordsTag(FileSearchTextBox.Text, ViewModel.Tab.Category) > 0)
        {
            Globals.App.MainWindow.ShowNotification(NotificationPlacement.MainWindow, "", "Message_Tags_KeywordsSaved");
        }
    }

    private void FileSearchTextBox_PreviewKeyUp(object sender, KeyRoutedEventArgs e)
    {
        // Keydown and Keyup on control+tab is captured by windows even before it reached the window preview keyboard events
        // So we have to capture it here and block UWP switching focus to next control
        if (e.Key == VirtualKey.Tab && Keyboard.IsKeyDown(VirtualKey.Control))
        {
            // block this
            e.Handled = true;
        }
    }

    /// <summary>
    /// Window accelerators get the first chance at each key. Ctrl+Tab and Ctrl+Shift+Tab switch
    /// pages, and Escape's key-down is consumed here while KeyUp handles it.
    /// </summary>
    private void FileSearchTextBox_PreviewKeyDown(object sender, KeyRoutedEventArgs e)
    {
        if (Globals.App.MainWindow.ProcessKeyboardAccelerator(sender, e))
        {
            e.Handled = true;
            return;
        }

        if (e.Key == VirtualKey.Tab)
        {
            if (Keyboard.IsKeyDown(VirtualKey.Control))
            {
                if (Keyboard.IsKeyDown(VirtualKey.Shift))
                {
                    Globals.App.MainWindow.SwitchPage(-1);
                }
                else
                {
                    Globals.App.MainWindow.SwitchPage(+1);
                }
                e.Handled = true;
            }
        }
        if (e.Key == VirtualKey.Escape)
        {
            e.Handled = true;
        }
        if (e.Key == VirtualKey.Down)
        {
            // With the list closed, Alt+Down opens the keyword list and plain Down tells the host
            // to move on, and the page focuses its results list; with it open, Down browses the rows.
            if (!FileSearchTextBox.IsSuggestionListOpen)
            {
                if (Keyboard.IsKeyDown(VirtualKey.Menu))
                {
                    RecentKeywordsButton_Click(sender, e);
                }
                else
                {
                    DownKeyPressed?.Invoke(this, EventArgs.Empty);
                }
                e.Handled = true;
            }
            else
            {
                // Marks arrow browsing so SuggestionChosen won't overwrite the text.
                _upDownKeyPressed = true;
            }
        }
        if (e.Key == VirtualKey.Up)
        {
            if (FileSearchTextBox.IsSuggestionListOpen)
            {
                _upDownKeyPressed = true;
            }
        }
        if (e.Key == VirtualKey.Enter)
        {
            // Cleared on Enter so the suggestion confirmed next is applied to the box.
            _upDownKeyPressed = false;
        }
    }
    /// <summary>
    /// Deletes the tapped tag from the clip or file repository according to the tab, drops it from
    /// the shown list, clears the box and reopens the full list.
    /// </summary>
    private void DeleteKeywordBox_Tapped(object sender, TappedRoutedEventArgs e)
    {
        _deletingKeyword = false;
        var dkBox = (Viewbox)sender;
        Tag tag = (Tag)dkBox.DataContext;
        if (tag is not null)
        {
            if (ViewModel.Tab.Category == ResourceCategory.Clipboard)
            {
                _dataService.ClipsRepository.DeleteTagById(tag);
            }
            else
            {
                _dataService.FilesRepository.DeleteTagById(tag);
            }
            // remove from the list
            if (FileSearchTextBox.ItemsSource is not null)
            {
                // Filters by reference and assigns a new sequence, so the deleted row disappears
                // right away.
                FileSearchTextBox.ItemsSource =
                    ((IEnumerable<Tag>)FileSearchTextBox.ItemsSource).Where(t => t != tag);
            }
            // The empty text raises TextChanged, which schedules an immediate search for the empty
            // query.
            AssignSearchText("");
            // refresh the list
            ShowSuggestions(false, out _);
        }
    }

    /// <summary>
    /// Press comes before the tap that deletes the tag; the flag makes the SuggestionChosen raised
    /// by the same click return early.
    /// </summary>
    private void DeleteKeywordBox_PointerPressed(object sender, PointerRoutedEventArgs e)
    {
        _deletingKeyword = true;
    }
}

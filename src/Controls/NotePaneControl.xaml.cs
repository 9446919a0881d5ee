/*
 * Shows and edits the note of the resource items selected in the list, with a read-only view that
 * switches to editing on focus or typing. DisplayNote receives each new selection, fills the text
 * box and remembers the starting text; SwitchMode moves between viewing and editing and either
 * saves or restores that text on the way out. Saving writes the typed note to every selected item
 * through the DataService. A character counter is shown only while editing.
 */
using Cydenia.Model;
using Cydenia.Services;
using Cydenia.ViewModel;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using Windows.System;

namespace Cydenia.Controls
{
    public sealed partial class NotePaneControl : UserControl
    {
        public MainViewModel ViewModel { get; set; }

        /// <summary>
        /// Selection last passed to DisplayNote; SaveNote writes to all of these items.
        /// </summary>
        private IList<ResourceItemViewModel> _selectedItems;
        /// <summary>
        /// Text the current selection started with, restored by Cancel.
        /// </summary>
        private string _originalNote;

        public NotePaneControl()
        {
            this.InitializeComponent();

            // Starting read-only makes SwitchMode do nothing until DisplayNote receives a
            // non-empty selection.
            NoteTextBox.IsReadOnly = true;

            // Limit note length
            NoteTextBox.MaxLength = AppConstants.MAX_NOTE_LIMIT;
        }

        private void UpdateCharsLeft(bool editing)
        {
            if (!editing)
            {
                CharsLeftLabel.Text = "";
                CharsLeftLabel.Visibility = Visibility.Collapsed;
                return;
            }

            // For example, with a limit of 500 and 120 characters typed the label shows 380; the
            // clamp keeps it from going negative.
            int charsLeft = AppConstants.MAX_NOTE_LIMIT - NoteTextBox.Text.Length;
            if (charsLeft < 0) charsLeft = 0;

            CharsLeftLabel.Text = charsLeft.ToString();
            CharsLeftLabel.Visibility = Visibility.Visible;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            SwitchMode(false);
        }

        private void SaveButton_Click(object sender, RoutedEventArgs e)
        {
            SwitchMode(false, true);
        }

        public void StartEditing()
        {
            SwitchMode(true);

            NoteTextBox.Focus(FocusState.Programmatic);
        }

        private void SwitchMode(bool editing, bool saveNote = false)
        {
            // An empty selection leaves the box read-only, so neither mode can be entered.
            if (NoteTextBox.IsReadOnly) return;
            // Edit mode is tracked by the Cancel button's visibility; leaving a mode that was
            // never entered does nothing, so no note is saved or restored.
            if (!editing && CancelButton.Visibility == Visibility.Collapsed) return;

            if (editing)
            {
                CancelButton.Visibility = Visibility.Visible;
                SaveButton.Visibility = Visibility.Visible;
                NoteTextBox.PlaceholderText = Extensions.Extensions.GetResourceString("Placeholder_Note_TextBox");
                NoteTextBox.Select(NoteTextBox.Text.Length, 0); // Cursor at the end
            }
            else
            {
                CancelButton.Visibility = Visibility.Collapsed;
                SaveButton.Visibility = Visibility.Collapsed;
                NoteTextBox.PlaceholderText = Extensions.Extensions.GetResourceString("Placeholder_Note_TextBox_Readonly");

                if (saveNote)
                {
                    SaveNote();
                }
                else
                {
                    // Cancel puts back the note that the selection started with, which is empty for
                    // several items.
                    NoteTextBox.Text = _originalNote;
                    if (_originalNote != null)
                    {
                        NoteTextBox.Select(_originalNote.Length, 0); // Cursor at the end
                    }
                }

                // Focus leaves the text box so it can get focus again, and its GotFocus handler
                // enters edit mode the next time.
                Globals.App.MainWindow.SetFocusOn(AppFocusPoint.ListView);
            }

            UpdateCharsLeft(editing);
        }

        private void SaveNote()
        {
            if (_selectedItems == null) return;

            // With several items selected, this single text replaces the note of every one of
            // them.
            string note = NoteTextBox.Text;

            if (Globals.App.MainWindow.ActiveCategoryViewModel != null)
            {
                DataService ds = App.DiServiceProvider.GetService<DataService>();
                // The items are handed to StoreBrowsedItems before their notes change and are
                // stored one by one.
                ds.StoreBrowsedItems(_selectedItems);
                foreach (ResourceItemViewModel item in _selectedItems)
                {
                    item.Note = note;
                    ds.AddUpdateNote(item.Resource);
                }
            }
        }

        public void DisplayNote(IList<ResourceItemViewModel> selectedItems)
        {
            if (selectedItems == null) return;

            _selectedItems = selectedItems;

            string labelFilenames = string.Empty;
            // Runs while _selectedItems already points to the new selection but _originalNote
            // still holds the old text, so an edit in progress is dropped by putting back the old
            // note before the new one is shown.
            SwitchMode(false);

            if (selectedItems.Count() == 0)
            {
                NoteTextBox.Text = "";
                NoteTextBox.PlaceholderText = "";
                NoteTextBox.IsReadOnly = true;
            }
            else
            {
                NoteTextBox.IsReadOnly = false;

                if (selectedItems.Count() == 1)
                {
                    labelFilenames = selectedItems[0].Name;
                    NoteTextBox.Text = selectedItems[0].Note;
                    _originalNote = NoteTextBox.Text;
                }
                else
                {
                    // The label shows the item count, and the box starts empty.
                    labelFilenames = string.Format(Extensions.Extensions.GetResourceString("Label_Note_Filename_MultiSelection"), selectedItems.Count());
                    NoteTextBox.Text = "";
                    _originalNote = NoteTextBox.Text;
                }
            }

            FileNameLabel.Text = labelFilenames;
            ToolTipService.SetToolTip(FileNameLabel, labelFilenames);
        }

        private void NoteTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            SwitchMode(true);
        }

        private void NoteTextBox_LostFocus(object sender, RoutedEventArgs e)
        {

        }

        private void NoteTextBox_KeyUp(object sender, Microsoft.UI.Xaml.Input.KeyRoutedEventArgs e)
        {
            // Typing while not in edit mode enters it, so the buttons and counter appear.
            if (SaveButton.Visibility != Visibility.Visible)
            {
                SwitchMode(true);
            }

            UpdateCharsLeft(true);
        }

        private void ClosePaneButton_Click(object sender, RoutedEventArgs e)
        {
            Globals.App.MainWindow.ShowNotePane(false);
        }
    }
}

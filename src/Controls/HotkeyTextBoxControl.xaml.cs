/*
 * Captures a keyboard shortcut typed into a text box as one integer and shows it as text. KeyDown
 * builds a modifier mask from the held Control, Shift, Menu and LeftWindows keys, merges it with a
 * pressed non-modifier key through Keyboard.HotkeyMerge, and stores the result in Hotkey, whose
 * setter refreshes the box. The _hotkeySet flag locks a finished combination until a new modified
 * press or a KeyUp of Escape or Back clears it.
 */
using System;
using Cydenia.Interop;
using Cydenia.Services;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Windows.System;

namespace Cydenia.Controls
{
    public sealed partial class HotkeyTextBoxControl : UserControl
    {
        DataService _dataService;
        /// <summary>
        /// True once a combination with a non-modifier key is stored; while true, KeyDown swallows
        /// keys unless a modifier is held and the key is not Shift.
        /// </summary>
        bool _hotkeySet;
        int _hotkey;
        
        public event EventHandler HotkeyChanged;
        public event EventHandler HotkeyChanging;

        public int Hotkey
        {
            set
            {
                _hotkey = value;
                // When the box is null, only the field is updated.
                if (HotkeyTextBox is not null)
                    HotkeyTextBox.Text = Keyboard.HotkeyToString(_hotkey);
            }

            get => _hotkey;
        }

        public HotkeyTextBoxControl()
        {
            InitializeComponent();
            _dataService = App.DiServiceProvider.GetService<DataService>();
        }

        private void HotkeyTextBox_KeyUp(object sender, KeyRoutedEventArgs e)
        {
            if (e.Key == VirtualKey.Escape ||
                e.Key == VirtualKey.Back)
            {
                // Escape or Back resets Hotkey to 0 and raises HotkeyChanged even when it was
                // already 0, and unlocks capture.
                Hotkey = 0;
                HotkeyChanged?.Invoke(this, EventArgs.Empty);
                _hotkeySet = false;
            }
            e.Handled = true;
        }

        private void HotkeyTextBox_KeyDown(object sender, KeyRoutedEventArgs e)
        {
            if (_hotkeySet)
            {
                // With Ctrl+A stored, pressing B alone is swallowed, while Ctrl+B unlocks and
                // records the new combination.
                if ((Keyboard.IsKeyDown(VirtualKey.Control) ||
                    Keyboard.IsKeyDown(VirtualKey.Shift) ||
                    Keyboard.IsKeyDown(VirtualKey.Menu) ||
                    Keyboard.IsKeyDown(VirtualKey.LeftWindows)) &&
                    e.Key != VirtualKey.Shift)
                    _hotkeySet = false;
                else
                {
                    e.Handled = true;
                    return;
                }
            }
            if (HotkeyChanging is not null)
                HotkeyChanging.Invoke(this, EventArgs.Empty);
            int modifier = 0;
            int key = 0;
            if (Keyboard.IsKeyDown(VirtualKey.Control))
                modifier = modifier | 0x2;
            if (Keyboard.IsKeyDown(VirtualKey.Shift))
                modifier = modifier | 0x1;
            if (Keyboard.IsKeyDown(VirtualKey.Menu))
                modifier = modifier | 0x4;
            if (Keyboard.IsKeyDown(VirtualKey.LeftWindows))
                modifier = modifier | 0x8;
            // key stays 0 when no modifier is held or the pressed key is itself a modifier, so
            // pressing only Ctrl stores a modifier-only value.
            if (modifier > 0 &&
                e.Key != VirtualKey.Control &&
                e.Key != VirtualKey.Shift &&
                e.Key != VirtualKey.Menu &&
                e.Key != VirtualKey.LeftWindows)
                key = (int)e.Key;
            if (!_hotkeySet)
            {
                int newhotkey = Keyboard.HotkeyMerge(modifier, key);
                int oldhotkey = Hotkey;
                Hotkey = newhotkey;
                if (oldhotkey != newhotkey && HotkeyChanged is not null)
                    HotkeyChanged.Invoke(this, EventArgs.Empty);
                // Pressing A while holding Ctrl gives modifier 0x2 and key A, and the flag becomes
                // true.
                _hotkeySet = key > 0;
            }
            e.Handled = true;
        }
    }
}

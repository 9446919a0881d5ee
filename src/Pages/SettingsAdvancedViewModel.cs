/*
 * Holds the advanced settings: five tool and data paths and a Modified flag that notifies
 * bindings.
 */
using  Cydenia.Model;
using Cydenia.ViewModel;

namespace Cydenia.Pages;

public class SettingsAdvancedViewModel : ViewModelBase
{
    public string DataFolderPath { get; set; }
    public string FileManagerPath { get; set; }
    public string CommandPromptPath { get; set; }
    public string FilePreviewerPath { get; set; }
    public string ImageEditorPath { get; set; }
    
    private bool _modified;

    public bool Modified 
    { 
        get {return _modified;}
        // Raises a change notification on every assignment, even when the value stays the same.
        set 
        {
            _modified = value;
            RaisePropertyChanged(nameof(Modified));
        }
    }
}

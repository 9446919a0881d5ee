/*
 * Base for bindable view models. RaisePropertyChanged names the caller by default. Clone's
 * MemberwiseClone also copies the event's handler list, so a clone starts with the original's
 * subscribers.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Cydenia.ViewModel;

public class ViewModelBase : INotifyPropertyChanged, ICloneable
{
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Creates a shallow clone of this view model.
    /// </summary>
    public object Clone()
    {
        return MemberwiseClone();
    }

    public virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}

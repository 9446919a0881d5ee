using System;
using System.ComponentModel;
using Cydenia.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;

namespace Cydenia.Pages;

/// <summary>
/// What the settings pages' x:Bind bindings share. A two-way binding writes the control's value
/// back on every change of it (by the user or by code) once initialized; one-way bindings follow
/// the view model's PropertyChanged.
/// </summary>
internal abstract class SettingsBindings<TViewModel> : XamlBindings where TViewModel : class, INotifyPropertyChanged
{
    private readonly Func<TViewModel> _getViewModel;
    private TViewModel _trackedViewModel;

    protected SettingsBindings(Func<TViewModel> getViewModel)
    {
        _getViewModel = getViewModel;
    }

    protected override void Update_()
    {
        var viewModel = _getViewModel();
        Track(viewModel);
        Update_(viewModel);
        UpdateOneWay(viewModel, null);
    }

    public override void StopTracking()
    {
        Track(null);
        base.StopTracking();
    }

    /// <summary>
    /// Applies the one-time and two-way bindings.
    /// </summary>
    protected abstract void Update_(TViewModel viewModel);

    /// <summary>
    /// Applies the one-way bindings on the property named, or all of them for a null or empty name.
    /// </summary>
    protected abstract void UpdateOneWay(TViewModel viewModel, string propertyName);

    protected static bool Changed(string propertyName, string path) => string.IsNullOrEmpty(propertyName) || propertyName == path;

    protected void TwoWay(ToggleButton target, Action<bool> setter)
    {
        target.RegisterPropertyChangedCallback(ToggleButton.IsCheckedProperty, (s, p) => { if (initialized) setter(target.IsChecked == true); });
    }

    protected void TwoWay(TextBox target, Action<string> setter)
    {
        target.RegisterPropertyChangedCallback(TextBox.TextProperty, (s, p) => { if (initialized) setter(target.Text); });
    }

    private void Track(TViewModel viewModel)
    {
        if (_trackedViewModel != null)
            _trackedViewModel.PropertyChanged -= PropertyChanged_;
        _trackedViewModel = viewModel;
        if (viewModel != null)
            viewModel.PropertyChanged += PropertyChanged_;
    }

    private void PropertyChanged_(object sender, PropertyChangedEventArgs e)
    {
        UpdateOneWay(_trackedViewModel, e.PropertyName);
    }
}

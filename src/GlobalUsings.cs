global using Microsoft.UI.Xaml;
global using Microsoft.UI.Xaml.Controls;
global using Microsoft.UI.Xaml.Input;
global using Cydenia.Model;
global using Cydenia.Services;
global using Cydenia.ViewModel;
global using Cydenia.Extensions;

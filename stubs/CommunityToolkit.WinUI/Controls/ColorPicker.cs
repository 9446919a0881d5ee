// Stand-in for CommunityToolkit.WinUI.Controls' ColorPicker (package not served here): the picker
// in ColorPickerButton's flyout, which the generated type info names; it is the WinUI ColorPicker
// itself, with nothing added.
namespace CommunityToolkit.WinUI.Controls;

public class ColorPicker : Microsoft.UI.Xaml.Controls.ColorPicker
{
}

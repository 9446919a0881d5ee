// Stand-in for CommunityToolkit.WinUI.Controls' ColorPicker (package not served here): the type
// that ColorPickerButton.ColorPicker returns and the generated type info names; it is the WinUI
// ColorPicker itself, with nothing added.
namespace CommunityToolkit.WinUI.Controls;

public class ColorPicker : Microsoft.UI.Xaml.Controls.ColorPicker
{
}

/*
 * Shows the four-way move cursor over this frame and restores the arrow when the pointer leaves.
 * It does this by setting ProtectedCursor when the pointer enters, on every move, and when it
 * exits.
 */
using Microsoft.UI.Input;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;

namespace Cydenia.Controls
{
    public class DragCursorFrame : Frame
    {
        protected override void OnPointerMoved(PointerRoutedEventArgs e)
        {
            base.OnPointerMoved(e);
            // The cursor is set again on every move as well as on entry, so it stays the move
            // cursor while the pointer is inside.
            ProtectedCursor = InputSystemCursor.Create(InputSystemCursorShape.SizeAll);
        }

        protected override void OnPointerEntered(PointerRoutedEventArgs e)
        {
            base.OnPointerEntered(e);
            
            ProtectedCursor = InputSystemCursor.Create(InputSystemCursorShape.SizeAll);
        }

        protected override void OnPointerExited(PointerRoutedEventArgs e)
        {
            base.OnPointerExited(e);
            
            ProtectedCursor= InputSystemCursor.Create(InputSystemCursorShape.Arrow);
        }
    }
}

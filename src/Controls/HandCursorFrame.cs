/*
 * Shows a hand cursor while the pointer is over this frame and puts back the arrow when it leaves.
 */
using Microsoft.UI.Input;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;

namespace Cydenia.Controls
{
    public class HandCursorFrame : Frame
    {
        
        protected override void OnPointerEntered(PointerRoutedEventArgs e)
        {
            base.OnPointerEntered(e);
            ProtectedCursor = InputSystemCursor.Create(InputSystemCursorShape.Hand);
        }

        protected override void OnPointerExited(PointerRoutedEventArgs e)
        {
            base.OnPointerExited(e);
            
            // The arrow is set explicitly on exit rather than clearing the cursor.
            ProtectedCursor = InputSystemCursor.Create(InputSystemCursorShape.Arrow);
        }
    }
}

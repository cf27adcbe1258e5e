/*
 * Shows a busy state on a control and its ancestors while a call runs, then restores it.
 * SetWaitCursor climbs the Parent chain from the sender, giving each Button, PasswordBox, Grid or
 * Border the wait cursor and disabling buttons, and remembers the first sender in a field.
 * SetDefaultCursor later walks the same chain from that remembered control, restoring the arrow
 * cursor and re-enabling buttons, then forgets it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Browser;
using System.ServiceModel;

namespace Ag3DemoControllers
{
    public class GUIHelper
    {
        /// <summary>
        /// Holds the control passed to the first SetWaitCursor since the last reset; later calls,
        /// including the recursive ones for parents, do not replace it.
        /// </summary>
        private object _sender;

        public void SetWaitCursor(Object sender){

            if (sender == null) return;

            if (_sender == null) _sender = sender;

            String TypeClassName = sender.GetType().ToString();

            // Matching the exact runtime type name means a subclass of Button or Grid falls to
            // default and ends the climb there. For a Button in a Grid in a Border inside a
            // UserControl, three elements change and the UserControl stops the walk.
            switch (TypeClassName)
            {
                case "System.Windows.Controls.Button":
                    Button theButton = (Button)sender;
                    theButton.Cursor = Cursors.Wait;
                    theButton.IsEnabled = false;
                    SetWaitCursor(theButton.Parent);
                    break;

                case "System.Windows.Controls.PasswordBox":
                    PasswordBox thePasswordBox = (PasswordBox)sender;
                    thePasswordBox.Cursor = Cursors.Wait;
                    SetWaitCursor(thePasswordBox.Parent);
                    break;

                case "System.Windows.Controls.Grid":
                    Grid theGrid = (Grid)sender;
                    theGrid.Cursor = Cursors.Wait;
                    SetWaitCursor(theGrid.Parent);
                    break;

                case "System.Windows.Controls.Border":
                    Border theBorder = (Border)sender;
                    theBorder.Cursor = Cursors.Wait;
                    SetWaitCursor(theBorder.Parent);
                    break;

                default:
                    break;
            }
        }

        private void ResetToDefault(Object sender) {
            
            if (sender == null) return;

            String TypeClassName = sender.GetType().ToString();

            if (TypeClassName == "System.Windows.Controls.Button")
            {
                Button theButton = (Button)sender;
                theButton.Cursor = Cursors.Arrow;
                theButton.IsEnabled = true;
                ResetToDefault(theButton.Parent);
            }

            if (TypeClassName == "System.Windows.Controls.Grid")
            {
                Grid theGrid = (Grid)sender;
                theGrid.Cursor = Cursors.Arrow;
                ResetToDefault(theGrid.Parent);
            }

            if (TypeClassName == "System.Windows.Controls.Border")
            {
                Border theBorder = (Border)sender;
                theBorder.Cursor = Cursors.Arrow;
                ResetToDefault(theBorder.Parent);
            }

            if (TypeClassName == "System.Windows.Controls.PasswordBox")
            {
                PasswordBox thePasswordBox = (PasswordBox)sender;
                thePasswordBox.Cursor = Cursors.Arrow;
                ResetToDefault(thePasswordBox.Parent);
            }
        }

        public void SetDefaultCursor() {
            // Resetting runs before the field is cleared, so a second call without a new
            // SetWaitCursor finds null and does nothing.
            ResetToDefault(_sender);
            _sender = null;
        }
    }
}

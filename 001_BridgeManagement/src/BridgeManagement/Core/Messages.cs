/*
 * Wraps the WPF MessageBox in static helpers, each showing a message with a fixed caption, icon
 * and buttons and blocking until the user closes the box.
 */
using System.Windows;

namespace BridgeManagement.Core
{
    public class Messages
    {
        public static void Error(string message)
        {
            MessageBox.Show(message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
        }

        public static void Warning(string message)
        {
            MessageBox.Show(message, "Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        public static void Information(string message)
        {
            MessageBox.Show(message, "Information", MessageBoxButton.OK, MessageBoxImage.Information);
        }

        public static void Success(string message)
        {
            // Success differs from Information only in its caption, since both use the information
            // icon.
            MessageBox.Show(message, "Success", MessageBoxButton.OK, MessageBoxImage.Information);
        }

        /// <summary>
        /// Returns the button pressed, Yes or No.
        /// </summary>
        public static MessageBoxResult ConfirmYN(string message)
        {
            return MessageBox.Show(message, "Confirmation", MessageBoxButton.YesNo, MessageBoxImage.Question);
        }
    }
}

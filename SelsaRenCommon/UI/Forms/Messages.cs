/*
 * Wraps MessageBox.Show in one-line helpers for warnings, information, questions and errors, each
 * with its matching icon and an OK button, except that questions let the caller pick the buttons.
 * A null or empty caption falls back to ProductInfo.ProductName through Caption.
 */
using System;
using System.Windows.Forms;
using SelsaRen.Common.Misc;

namespace SelsaRen.Common.UI.Forms
{
    /// <summary>The product's message boxes.</summary>
    public static class Messages
    {
        public static void ShowWarning(string message)
        {
            ShowWarning(message, ProductInfo.ProductName);
        }

        public static void ShowWarning(string message, string caption)
        {
            MessageBox.Show(message, Caption(caption), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void ShowMessage(string message, string caption)
        {
            MessageBox.Show(message, Caption(caption), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static DialogResult ShowQuestion(string message, string caption, MessageBoxButtons buttons)
        {
            return MessageBox.Show(message, Caption(caption), buttons, MessageBoxIcon.Question);
        }

        public static void ShowException(Exception ex)
        {
            // Only the exception's own Message is shown, under the product name; its type, stack
            // trace and any inner exception's text do not appear.
            MessageBox.Show(ex.Message, ProductInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private static string Caption(string caption)
        {
            return string.IsNullOrEmpty(caption) ? ProductInfo.ProductName : caption;
        }
    }
}

using System;
using System.Windows.Forms;
using ZenveNo.Infrastructure;
using ZenveNo.Installation.Events;
using ZenveNo.UILayouts.UIComponents;

namespace ZenveNo.Installation.WinForm
{
    /// <summary>
    /// Carries the package manager's progress to the progress page's controls.
    /// </summary>
    public static class ProgressBarUpdater
    {
        private static ProgressBarEx _bar;
        private static ProgressBarEx _secondBar;
        private static RichTextBox _tipText;
        private static Control _retryButton;

        public static event Action<ProgressEventArgs> OnProgressUpdate;

        /// <summary>Raised when the user asks to retry the failed work.</summary>
        public static event Action OnRetry;

        public static void SetComponents(ProgressBarEx bar, ProgressBarEx secondBar, RichTextBox tipText, Control retryButton, Control nextButton)
        {
            _bar = bar;
            _secondBar = secondBar;
            _tipText = tipText;
            _retryButton = retryButton;
        }

        public static void Update(int state, int value, string text)
        {
            if (_bar != null && !_bar.IsDisposed)
            {
                _bar.PerformSafely(delegate
                {
                    _bar.Value = value;
                    _secondBar.Value = value;
                    if (!string.IsNullOrEmpty(text)) _tipText.Text = text;
                    _retryButton.Visible = state == ProgressEventArgs.ERROR;
                });
            }
            var handler = OnProgressUpdate;
            if (handler != null) handler(new ProgressEventArgs { state = state, value = value, text = text });
        }

        public static void RetryClicked()
        {
            var handler = OnRetry;
            if (handler != null) handler();
        }
    }
}

// Stand-in for MaterialDesignThemes.Wpf.Snackbar (the package is not served here):
// shows each message of its MessageQueue in turn for a few seconds, then hides.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Threading;

[assembly: XmlnsDefinition("http://materialdesigninxaml.net/winfx/xaml/themes", "MaterialDesignThemes.Wpf")]

namespace MaterialDesignThemes.Wpf
{
    /// <summary>
    /// A dark bar that shows the messages of its MessageQueue
    /// </summary>
    public class Snackbar : Border
    {
        public static readonly DependencyProperty MessageQueueProperty = DependencyProperty.Register(
            nameof(MessageQueue), typeof(SnackbarMessageQueue), typeof(Snackbar), new PropertyMetadata(null, OnMessageQueueChanged));

        public SnackbarMessageQueue MessageQueue
        {
            get => (SnackbarMessageQueue)GetValue(MessageQueueProperty);
            set => SetValue(MessageQueueProperty, value);
        }

        private readonly TextBlock _text = new TextBlock { Foreground = Brushes.White, Margin = new Thickness(16, 12, 16, 12) };

        private readonly DispatcherTimer _timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(3) };

        public Snackbar()
        {
            Child = _text;
            Background = new SolidColorBrush(Color.FromRgb(0x32, 0x32, 0x32));
            CornerRadius = new CornerRadius(4);
            Visibility = Visibility.Collapsed;
            _timer.Tick += (s, e) => ShowNext();
        }

        private static void OnMessageQueueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Snackbar snackbar = (Snackbar)d;

            if (e.OldValue is SnackbarMessageQueue oldQueue)
            {
                oldQueue.MessageQueued -= snackbar.MessageQueue_MessageQueued;
            }

            if (e.NewValue is SnackbarMessageQueue newQueue)
            {
                newQueue.MessageQueued += snackbar.MessageQueue_MessageQueued;
                snackbar.ShowNext();
            }
        }

        private void MessageQueue_MessageQueued(object sender, EventArgs e)
        {
            if (_timer.IsEnabled == false)
            {
                ShowNext();
            }
        }

        private void ShowNext()
        {
            object content = MessageQueue?.Dequeue();
            if (content == null)
            {
                _timer.Stop();
                Visibility = Visibility.Collapsed;
                return;
            }

            _text.Text = content.ToString();
            Visibility = Visibility.Visible;
            _timer.Stop();
            _timer.Start();
        }
    }
}

// Stand-in for MaterialDesignThemes.Wpf.SnackbarMessageQueue (the package is not served here):
// holds the messages that a Snackbar shows one after another.
using System;
using System.Collections.Generic;

namespace MaterialDesignThemes.Wpf
{
    /// <summary>
    /// Messages waiting to be shown by the Snackbar that uses this queue
    /// </summary>
    public class SnackbarMessageQueue
    {
        private readonly Queue<object> _messages = new Queue<object>();

        internal event EventHandler MessageQueued;

        public void Enqueue(object content)
        {
            _messages.Enqueue(content);
            MessageQueued?.Invoke(this, EventArgs.Empty);
        }

        public void Clear()
        {
            _messages.Clear();
        }

        internal object Dequeue()
        {
            return _messages.Count > 0 ? _messages.Dequeue() : null;
        }
    }
}

/*
 * Runs an action synchronously on the WPF application's UI thread and waits until it finishes.
 */
using System;
using System.Windows;

namespace LorlaZo.Lib.UIServices
{
    internal class DispatcherService : IDispatcherService
    {
        public void RunOnMainThread(Action action)
        {
            Application.Current.Dispatcher.Invoke(action);
        }
    }
}

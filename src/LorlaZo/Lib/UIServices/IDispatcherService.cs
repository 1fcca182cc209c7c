/*
 * Contract for running code on the main UI thread.
 */
using System;

namespace LorlaZo.Lib.UIServices
{
    public interface IDispatcherService
    {
        void RunOnMainThread(Action action);
    }
}

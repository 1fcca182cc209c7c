using System;

namespace LorlaZo.Lib.UIServices
{
    public interface IDispatcherService
    {
        void RunOnMainThead(Action action);
    }
}

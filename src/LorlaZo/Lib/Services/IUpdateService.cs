/*
 * Contract with one Initialize call, made by Program.Main during a normal start.
 */
namespace LorlaZo.Lib.Services
{
    public interface IUpdateService
    {
        void Initialize();
    }
}

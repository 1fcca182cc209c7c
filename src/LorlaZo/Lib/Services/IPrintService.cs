/*
 * Contract taking a print URL.
 */
namespace LorlaZo.Lib.Services
{
    public interface IPrintService
    {
        void PrintUrl(string printUrl);
    }
}

/*
 * Keeps offscreen print jobs alive until they finish. Each PrintUrl call first disposes and
 * removes items whose Done is true, then starts a new item for the URL. Finished browsers are
 * therefore released only when the next print request arrives.
 */
using LorlaZo.Lib.Helpers;
using LorlaZo.Lib.Infrastructure;
using LorlaZo.Lib.Services.Print;
using System.Collections.Generic;
using System.Linq;

namespace LorlaZo.Lib.Services
{
    internal class PrintService : IPrintService
    {
        private readonly IBrowserFactory browserFactory;
        private readonly IList<PrintServiceItem> prints;

        public PrintService(IBrowserFactory browserFactory)
        {
            Ensure.Argument.IsNotNull(browserFactory, nameof(browserFactory));

            this.browserFactory = browserFactory;
            prints = new List<PrintServiceItem>();
        }

        public void PrintUrl(string printUrl)
        {
            Ensure.Argument.IsNotNull(printUrl, nameof(printUrl));

            // ToList takes a snapshot of the finished items, because removing from prints while
            // enumerating it directly would throw.
            prints.Where(p => p.Done)
                .ToList()
                .ForEach(p =>
                {
                    p.Dispose();
                    prints.Remove(p);
                });

            prints.Add(new PrintServiceItem(browserFactory, printUrl));
        }
    }
}

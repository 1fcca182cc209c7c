/*
 * Keeps one WinForms browser and one offscreen browser already built and hands each out on
 * request, building its replacement inside the same lock. Callers therefore get an instance whose
 * creation already started. Shutdown disposes only the instances still staged; browsers already
 * handed out belong to their callers.
 */
using System.Windows.Forms;
using CefSharp;
using CefSharp.WinForms;
using GalaSoft.MvvmLight;

namespace LorlaZo.Lib.Services {
	class BrowserFactory : ObservableObject, IBrowserFactory {
		private ChromiumWebBrowser stagedBrowser;
		private CefSharp.OffScreen.ChromiumWebBrowser stagedOffscreenBrowser;
		private readonly object browserLock;


		public BrowserFactory() {
			stagedBrowser = makeStagedBrowser();
			stagedOffscreenBrowser = makeStagedOffscreenBrowser();
			browserLock = new object();
		}

		/// <summary>
		/// Returns the staged browser and stages a fresh one, so two concurrent callers never
		/// receive the same instance.
		/// </summary>
		public ChromiumWebBrowser MakeBrowser() {
			lock (browserLock) {
				ChromiumWebBrowser browser = stagedBrowser;
				stagedBrowser = makeStagedBrowser();
				return browser;
			}
		}

		public CefSharp.OffScreen.ChromiumWebBrowser MakeOffscreenBrowser() {
			lock (browserLock) {
				var browser = stagedOffscreenBrowser;
				stagedOffscreenBrowser = makeStagedOffscreenBrowser();
				return browser;
			}
		}

		/// <summary>
		/// The WinForms browser is checked for disposal first, so a repeated Shutdown does not
		/// dispose it twice.
		/// </summary>
		public void Shutdown() {
			lock (browserLock) {
				if (stagedBrowser != null) {
					if (!stagedBrowser.IsDisposed && !stagedBrowser.Disposing) {
						stagedBrowser.Dispose();
					}
				}
				if (stagedOffscreenBrowser != null) {
					stagedOffscreenBrowser.Dispose();
				}
			}
		}

		private ChromiumWebBrowser makeStagedBrowser() {
			return new ChromiumWebBrowser(string.Empty);
		}

		private CefSharp.OffScreen.ChromiumWebBrowser makeStagedOffscreenBrowser() {
			// automaticallyCreateBrowser starts creating the underlying browser right away.
			var browser = new CefSharp.OffScreen.ChromiumWebBrowser(string.Empty, browserSettings: null, requestContext: null, automaticallyCreateBrowser: true);
			// When creation finishes, a blank page is loaded so the browser is already showing a
			// document when handed out.
			browser.BrowserInitialized += (s, e) => {
				browser.LoadHtml("<html><body></body></html>", "about:quickstart");
			};
			return browser;
		}
	}
}

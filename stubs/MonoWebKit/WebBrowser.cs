// STAND-IN, not an HTML engine. Mono's System.Windows.Forms.WebBrowser asks Mono.WebBrowser.Manager for an
// engine; with MONO_BROWSER_ENGINE=webkit it loads the assembly "mono-webkit" and creates Mono.WebKit.WebBrowser.
// No such engine can be had here, so this plain replacement keeps the address navigated to and the HTML written
// to (or rendered into) its document, raises the load events the WinForms control waits for (so that
// WebBrowser.Document is there), and shows that address and text, as plain text, in the control's window.
// It renders nothing, runs no script and fetches nothing.
using System;
using System.Text;
using System.Windows.Forms;
using Mono.WebBrowser;
using Mono.WebBrowser.DOM;

namespace Mono.WebKit
{
	public class WebBrowser : IWebBrowser, INavigation
	{
		#region Properties

		private TextBox vView;
		private Document vDocument;
		private bool vInitialized;

		public bool Initialized { get { return vInitialized; } }
		public IWindow Window { get { return null; } }
		public IDocument Document { get { return vDocument; } }
		public bool Offline { get; set; }
		public INavigation Navigation { get { return this; } }

		#endregion

		#region IWebBrowser

		public bool Load(IntPtr handle, int width, int height)
		{
			Control host = Control.FromHandle(handle);
			if (host != null)
			{
				vView = new TextBox();
				vView.Multiline = true;
				vView.ReadOnly = true;
				vView.ScrollBars = ScrollBars.Both;
				vView.Dock = DockStyle.Fill;
				host.Controls.Add(vView);
			}
			vInitialized = true;
			return true;
		}

		public void Shutdown() { vInitialized = false; }
		public void FocusIn(FocusOption focus) { }
		public void FocusOut() { }
		public void Activate() { }
		public void Deactivate() { }
		public void Resize(int width, int height) { }

		public void Render(byte[] data) { Render(Encoding.UTF8.GetString(data)); }
		public void Render(string html) { Render(html, "about:blank", "text/html"); }
		public void Render(string html, string uri, string contentType)
		{
			if (Open(uri)) vDocument.Write(html);
		}

		public void ExecuteScript(string script) { }

		public event NodeEventHandler KeyDown, KeyPress, KeyUp, MouseClick, MouseDoubleClick, MouseDown, MouseEnter, MouseLeave, MouseMove, MouseUp;
		public event EventHandler Focus;
		public event CreateNewWindowEventHandler CreateNewWindow;
		public event AlertEventHandler Alert;
		public event LoadStartedEventHandler LoadStarted;
		public event LoadCommitedEventHandler LoadCommited;
		public event ProgressChangedEventHandler ProgressChanged;
		public event LoadFinishedEventHandler LoadFinished;
		public event StatusChangedEventHandler StatusChanged;
		public event SecurityChangedEventHandler SecurityChanged;
		public event ContextMenuEventHandler ContextMenuShown;
		public event NavigationRequestedEventHandler NavigationRequested;

		#endregion

		#region INavigation

		public bool CanGoBack { get { return false; } }
		public bool CanGoForward { get { return false; } }
		public int HistoryCount { get { return vDocument == null ? 0 : 1; } }
		public bool Back() { return false; }
		public bool Forward() { return false; }
		public void Home() { }
		public void Stop() { }
		public void Go(int index) { }
		public void Go(int index, bool relative) { }
		public void Go(string url) { Open(url); }
		public void Go(string url, LoadFlags flags) { Open(url); }

		public void Reload() { Reload(ReloadOption.None); }
		public void Reload(ReloadOption option)
		{
			if (vDocument == null) return;
			if (LoadStarted != null) LoadStarted(this, new LoadStartedEventArgs(vDocument.Url, ""));
			Finish(vDocument.Url);
		}

		#endregion

		#region FUNCTIONS

		// A new empty document for the address, with the events a real engine raises when it has loaded it.
		private bool Open(string url)
		{
			LoadStartedEventArgs e = new LoadStartedEventArgs(url, "");
			if (LoadStarted != null) LoadStarted(this, e);
			if (e.Cancel) return false;

			vDocument = new Document(url, this);
			Show();
			Finish(url);
			return true;
		}

		private void Finish(string url)
		{
			if (LoadCommited != null) LoadCommited(this, new LoadCommitedEventArgs(url));
			if (LoadFinished != null) LoadFinished(this, new LoadFinishedEventArgs(url));
		}

		internal void Show()
		{
			if (vView != null && !vView.IsDisposed)
				vView.Text = vDocument.Url + Environment.NewLine + Environment.NewLine + vDocument.Html;
		}

		#endregion
	}
}

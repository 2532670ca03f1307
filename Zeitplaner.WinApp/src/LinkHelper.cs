using System;
using System.ComponentModel;
using System.Windows.Forms;
using log4net;
using Zeitplaner.Business;

namespace Zeitplaner.WinApp
{
	public static class LinkHelper
	{
		private static readonly ILog __logger = LogManager.GetLogger(typeof(LinkHelper));

		/// <summary>
		/// Führt den über das <see cref="Eintrag"/> instanziierten
		/// Link aus. Exceptions werden geloggt.
		/// </summary>
		/// <param name="eintrag">Das <see cref="Eintrag"/> dessen
		/// <b>Link</b> ausgeführt werden soll.</param>
		public static void ExecuteLink(IWin32Window owner, Eintrag eintrag)
		{
			// An entry without a link is ignored silently, with nothing logged and no message
			// shown.
			if (eintrag != null && eintrag.Link != null)
				ExecuteLinkInBackground(eintrag.Link);
		}

		/// <summary>
		/// Führt den über den <paramref name="link"/> instanziierten Link aus.
		/// Exceptions werden geloggt.
		/// </summary>
		/// <param name="link">Der auszuführende Link.</param>
		public static void ExecuteLink(IWin32Window owner, Link link)
		{
			if (link != null)
				ExecuteLinkInBackground(link);
		}

		/// <summary>
		/// Führt den Link mit der <see cref="BackgroundWorker"/>-Klasse
		/// asynchron aus.
		/// </summary>
		/// <param name="link">Der auszuführende Link.</param>
		private static void ExecuteLinkInBackground(Link link)
		{
			BackgroundWorker bw = new BackgroundWorker();
			bw.DoWork += new DoWorkEventHandler(bw_DoWork);
			bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);
			bw.RunWorkerAsync(link);
		}

		/// <summary>
		/// Führt einen Hyperlink aus
		/// </summary>
		/// <param name="url">Der auszuführende Link.</param>
		public static void ExecuteHyperlink(string url)
		{
			// Null or empty addresses are ignored, so no worker is started.
			if (!String.IsNullOrEmpty(url))
				ExecuteHyperLinkInBackground(url);
		}

		private static void ExecuteHyperLinkInBackground(string url)
		{
			BackgroundWorker bw = new BackgroundWorker();
			bw.DoWork += new DoWorkEventHandler(bw_DoWork);
			bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);
			// A bare address is wrapped in a Link so that both entry points share bw_DoWork and
			// bw_RunWorkerCompleted.
			bw.RunWorkerAsync(new Link("url", url));
		}

		/// <summary>
		/// Führt den Link aus. BackgroundWorker-Methode. 
		/// </summary>
		static void bw_DoWork(object sender, DoWorkEventArgs e)
		{
			Link link = e.Argument as Link;
			if (link == null)
				return;
			// Any exception thrown by Execute is caught by the BackgroundWorker and passed to
			// bw_RunWorkerCompleted as e.Error, not raised here.
			link.Execute();
		}

		/// <summary>
		/// Wird aufgerufen, wenn der BackgroundWorker-Thread terminert. Bei
		/// einem Fehler wird dieser geloggt.
		/// </summary>
		static void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			Exception ex = e.Error;
			if (ex == null)
				return;
			// Only Win32Exception is logged and shown to the user; every other error is only
			// logged.
			if (ex is Win32Exception)
			{
				// Dieser Fehler tritt z. B. auf, wenn die URL als Favorit nicht mehr
				// gültig ist (bei einer Datei, die nicht existiert tritt keine Exception auf.)
				__logger.Warn("Fehler beim Ausführen des Links", ex);
				// The message is shown with no owner window, because the owner passed to
				// ExecuteLink is never handed to the background worker.
				MessageDialog.ShowErrorText(null, "Fehler beim Ausführen: " + ex.Message);
			}
			else if (ex != null)
				__logger.Error("Fehler beim Ausführen des Links", ex);
		}
	}
}

/*
 * Tests the RSS reader and the news window against a FeedServer, which serves one fixed RSS 2.0
 * document over HTTP on the loopback address. NewsReaderTests check parsing, grouping by
 * publication date and the errors raised before loading. FrMainTests write the feed URL into the
 * application's settings by reflection, open fr_Main in grid or tree view, call its private
 * handlers directly, and check the labels, colours and browser text shown.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using PhoenixNews.Class;
using PhoenixNews.GUI;
using Xunit;

namespace Tests.PhoenixNews
{
	// Serves one RSS document from 127.0.0.1 on a free port.
	sealed class FeedServer : IDisposable
	{
		readonly HttpListener listener = new HttpListener();
		public readonly string Url;

		/// <summary>
		/// Answers every request with the same body on a background thread. Dispose closes the
		/// listener, which makes GetContext throw and ends the loop silently.
		/// </summary>
		public FeedServer(string rss)
		{
			// HttpListener prefixes must end with a slash.
			Url = "http://127.0.0.1:" + FreePort() + "/feed/";
			listener.Prefixes.Add(Url);
			listener.Start();
			byte[] body = Encoding.UTF8.GetBytes(rss);
			new Thread(() =>
			{
				try
				{
					while (true)
					{
						HttpListenerContext c = listener.GetContext();
						c.Response.ContentType = "application/rss+xml";
						c.Response.OutputStream.Write(body, 0, body.Length);
						c.Response.Close();
					}
				}
				catch (Exception) { }
			}) { IsBackground = true }.Start();
		}

		/// <summary>
		/// Binds port 0 so the system assigns a free port, then releases it. The unreachable-feed
		/// test uses this to get a port that nothing listens on.
		/// </summary>
		public static int FreePort()
		{
			TcpListener l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			return port;
		}

		public void Dispose() { listener.Close(); }

		/// <summary>
		/// A null html leaves out content:encoded, and the reader then reports the item's Html as
		/// "".
		/// </summary>
		static string Item(string title, string date, string html) =>
			"<item><title>" + title + "</title><link>http://127.0.0.1/" + title + "</link><description>d " + title + "</description><pubDate>" + date + "</pubDate>"
			+ (html == null ? "" : "<content:encoded><![CDATA[" + html + "]]></content:encoded>") + "</item>";

		// A (today, with HTML), B (an older date, no HTML), C (the same date as A).
		public static readonly string Today = DateTime.Today.AddHours(12).ToString("R");
		/// <summary>
		/// Today is noon of the current day in RFC 1123 form, so DateTime.Parse in the tests yields
		/// the same value the reader stores.
		/// </summary>
		public static readonly string Rss = "<?xml version=\"1.0\"?><rss version=\"2.0\" xmlns:content=\"http://purl.org/rss/1.0/modules/content/\"><channel><title>t</title>"
			+ Item("A", Today, "<p>html A</p>") + Item("B", "Tue, 01 Dec 2026 14:00:00 GMT", null) + Item("C", Today, "<p>html C</p>") + "</channel></rss>";
	}

	public class NewsReaderTests
	{
		[Fact]
		public void LoadNews_ReadsTheItemsAndGroupsThemByDate()
		{
			using (FeedServer server = new FeedServer(FeedServer.Rss))
			{
				NewsReader reader = new NewsReader(server.Url);
				reader.LoadNews();

				// Items keep their order in the document.
				Assert.Equal(new[] { "A", "B", "C" }, reader.News.Select(n => n.Title));
				Assert.Equal("http://127.0.0.1/A", reader[0].Link);
				Assert.Equal("d A", reader[0].Description);
				Assert.Equal(DateTime.Parse(FeedServer.Today), reader[0].PublicationDate);
				Assert.Equal("<p>html A</p>", reader[0].Html);
				Assert.Equal("", reader[1].Html);

				// Dates lists each distinct date once, in first-seen order: A's date, then B's; C
				// shares A's date and adds none.
				Assert.Equal(new[] { reader[0].PublicationDate, reader[1].PublicationDate }, reader.Dates);
				Assert.Equal(new[] { "A", "C" }, reader.GetNewsAt(reader[0].PublicationDate).Select(n => n.Title));
				Assert.Empty(reader.GetNewsAt(DateTime.MinValue));
			}
		}

		[Fact]
		public void Errors_NotLoadedAndOutOfRange()
		{
			using (FeedServer server = new FeedServer(FeedServer.Rss))
			{
				NewsReader reader = new NewsReader(server.Url);
				// Before LoadNews nothing is loaded, so indexing, Dates and GetNewsAt all throw
				// NullReferenceException.
				Assert.Throws<NullReferenceException>(() => reader[0]);
				Assert.Throws<NullReferenceException>(() => reader.Dates);
				Assert.Throws<NullReferenceException>(() => reader.GetNewsAt(DateTime.Today));

				reader.LoadNews();
				// Three items make 0 to 2 the only valid indexes.
				Assert.Throws<ArgumentOutOfRangeException>(() => reader[3]);
				Assert.Throws<ArgumentOutOfRangeException>(() => reader[-1]);
			}
		}
	}

	[Collection("WinForms")]
	public class FrMainTests
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so this setting is made again after the test
		/// that clears it.
		/// </summary>
		public FrMainTests()
		{
			// Mono's WebBrowser reads this each time one is created: the MonoWebKit stand-in then gives it a document.
			Environment.SetEnvironmentVariable("MONO_BROWSER_ENGINE", "webkit");
		}

		/// <summary>
		/// RSSURL is written through the settings indexer before fr_Main is created, so the form
		/// reads the test feed. DoEvents then lets the shown form process its pending messages.
		/// </summary>
		static fr_Main Open(string url, ViewMode mode)
		{
			object settings = typeof(fr_Main).Assembly.GetType("PhoenixNews.Properties.Settings").GetProperty("Default").GetValue(null);
			settings.GetType().GetProperty("Item", new[] { typeof(string) }).SetValue(settings, url, new object[] { "RSSURL" });
			fr_Main frame = new fr_Main();
			frame.ViewMode = mode;
			frame.Show();
			Application.DoEvents();
			return frame;
		}

		static T Get<T>(Form frame, string name) where T : Control => (T)frame.Controls.Find(name, true)[0];
		static void Call(Form frame, string handler, params object[] args) =>
			typeof(fr_Main).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frame, args);

		static void AssertShown(Form frame, string title, string html)
		{
			Assert.Equal(title, Get<Label>(frame, "lbl_TitleData").Text);
			Assert.Equal("http://127.0.0.1/" + title, Get<LinkLabel>(frame, "llbl_Web").Text);
			// The browser's first child holds the text of the written document.
			Assert.Contains(html, Get<WebBrowser>(frame, "wb_Browser").Controls[0].Text);
		}

		[Fact]
		public void GridView_ListsTheItemsAndShowsTheSelectedOne()
		{
			using (FeedServer server = new FeedServer(FeedServer.Rss))
			using (fr_Main frame = Open(server.Url, ViewMode.DataGridView))
			{
				DataGridView grid = Get<DataGridView>(frame, "dgv_List");
				Assert.Equal(3, grid.Rows.Count);
				AssertShown(frame, "A", "<p>html A</p>");
				// A is dated today and its title is shown on red; B, which is older, gets
				// SystemColors.Control.
				Assert.Equal(System.Drawing.Color.Red, Get<Label>(frame, "lbl_TitleData").BackColor);

				// Setting CurrentCell selects the whole row 2 alone; the mouse-up handler then
				// shows that row.
				grid.CurrentCell = grid.Rows[2].Cells["Title"];
				Assert.Equal(2, grid.SelectedRows[0].Index);
				Assert.Single(grid.SelectedRows);
				Call(frame, "Event_MouseUp_DataGridView", grid, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
				AssertShown(frame, "C", "<p>html C</p>");

				Get<Button>(frame, "btn_Forum").PerformClick();
				Assert.Equal("http://www.suite-project.example/forum/", Get<WebBrowser>(frame, "wb_Browser").Url.ToString());
			}
		}

		[Fact]
		public void TreeView_GroupsTheItemsUnderTheirDates()
		{
			using (FeedServer server = new FeedServer(FeedServer.Rss))
			using (fr_Main frame = Open(server.Url, ViewMode.TreeView))
			{
				TreeView tree = Get<TreeView>(frame, "tv_List");
				// Two date nodes: A and C under the first, B under the second.
				Assert.Equal(2, tree.Nodes.Count);
				Assert.Equal(new[] { "A", "C" }, tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
				Assert.Equal("B", tree.Nodes[1].Nodes[0].Text);
				AssertShown(frame, "A", "<p>html A</p>");

				TreeNode b = tree.Nodes[1].Nodes[0];
				Call(frame, "Event_NodeClick", tree, new TreeNodeMouseClickEventArgs(b, MouseButtons.Left, 1, 0, 0));
				// B has no HTML, so the browser shows about:blank.
				AssertShown(frame, "B", "about:blank");
				Assert.Equal(System.Drawing.SystemColors.Control, Get<Label>(frame, "lbl_TitleData").BackColor);
			}
		}

		[Fact]
		public void BlankPageNotLoadedYet_TheNewsStillShows()
		{
			// With no engine the blank page never finishes loading: nothing may be written to it before it has.
			Environment.SetEnvironmentVariable("MONO_BROWSER_ENGINE", null);
			using (FeedServer server = new FeedServer(FeedServer.Rss))
			using (fr_Main frame = Open(server.Url, ViewMode.DataGridView))
			{
				Assert.Equal("Nouvelles", frame.Text);
				Assert.Equal("A", Get<Label>(frame, "lbl_TitleData").Text);
			}
		}

		[Fact]
		public void UnreachableFeed_GivesTheErrorWindow()
		{
			// Nothing listens on the port, so fr_Main shows its error title and hides the grid.
			using (fr_Main frame = Open("http://127.0.0.1:" + FeedServer.FreePort() + "/feed/", ViewMode.DataGridView))
			{
				Assert.Equal("Impossible de lire les nouvelles!", frame.Text);
				Assert.False(Get<DataGridView>(frame, "dgv_List").Visible);
			}
		}
	}
}

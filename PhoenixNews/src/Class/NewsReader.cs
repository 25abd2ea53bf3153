/*
 * Downloads an RSS feed and turns each channel item into a PieceOfNews value. The items can then
 * be read by index, by exact publication timestamp, or as a list of distinct timestamps. LoadNews
 * must run first, because it builds the list that the other members read.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using System.Xml;

namespace PhoenixNews.Class
{
	public class NewsReader
	{
		#region Properties

		private string vRSSUrl;
		private List<PieceOfNews> vNews;

		public NewsReader(string _RSSUrl) { vRSSUrl = _RSSUrl; }

		public void LoadNews()
		{
			try
			{
				vNews = new List<PieceOfNews>();

				XmlDocument xml = new XmlDocument();
				// With no resolver, loading does not fetch external resources such as DTDs that
				// the feed refers to.
				xml.XmlResolver = null;
				using (WebClient wc = new WebClient())
				using (StreamReader sr = new StreamReader(wc.OpenRead(vRSSUrl)))
					xml.Load(sr);

				// A feed without rss and channel elements throws here and fails the whole load.
				XmlNodeList nodeList = xml["rss"]["channel"].ChildNodes;

				PieceOfNews pn = new PieceOfNews();
				foreach (XmlNode node in nodeList)
				{
					if (node.Name == "item")
					{
						// If the description, link, pubDate or title element is missing, the
						// indexer returns null and the load aborts.
						pn.Description = node["description"].InnerText;
						pn.Link = node["link"].InnerText;
						pn.PublicationDate = DateTime.Parse(node["pubDate"].InnerText);
						pn.Title = node["title"].InnerText;
						pn.Html = node["content:encoded"] != null ? node["content:encoded"].InnerText : null;
						// After this line Html is never null, so items without content:encoded get
						// an empty string.
						if (pn.Html == null) pn.Html = "";

						// PieceOfNews is a struct, so each Add stores a copy, and reusing pn
						// across items does not make entries share data.
						vNews.Add(pn);
					}
				}
			}
			catch (Exception err)
			{
				throw err;
			}
		}

		public PieceOfNews[] GetNewsAt(DateTime _DateTime)
		{
			if (vNews == null) throw new NullReferenceException("The RSS reader is not loaded!");

			List<PieceOfNews> pnl_Ret = new List<PieceOfNews>();
			// Compares the full timestamp, including the time, not just the day.
			foreach (PieceOfNews pn in vNews) if (pn.PublicationDate == _DateTime) pnl_Ret.Add(pn);

			return pnl_Ret.ToArray();
		}

		public string RSSUrl { get { return vRSSUrl; } }
		public DateTime[] Dates
		{
			get
			{
				List<DateTime> dtl_List = new List<DateTime>();
				if (vNews == null) throw new NullReferenceException("The RSS reader is not loaded!");
				// Keeps the timestamps in feed order. Two items on the same day at different times
				// give two entries.
				foreach (PieceOfNews pn in vNews) if (!dtl_List.Contains(pn.PublicationDate)) dtl_List.Add(pn.PublicationDate);

				return dtl_List.ToArray();
			}
		}
		public PieceOfNews[] News
		{
			get
			{
				return vNews.ToArray();
			}
		}

		public PieceOfNews this[int _idx]
		{
			get
			{
				if (vNews == null) throw new NullReferenceException("The RSS reader is not loaded!");
				if (_idx >= vNews.Count || _idx < 0) throw new ArgumentOutOfRangeException("The index is out of the range");
				return vNews[_idx];
			}
		}

		public System.Collections.Generic.IEnumerator<PieceOfNews> GetEnumerator()
		{
			// Having this method lets foreach run directly over a NewsReader.
			foreach (PieceOfNews pn in vNews) yield return pn;
		}

		#endregion
	}

	public struct PieceOfNews
	{
		public string Title { get; set; }
		public string Link { get; set; }
		public string Description { get; set; }
		public DateTime PublicationDate { get; set; }
		public string Html { get; set; }
	}
}

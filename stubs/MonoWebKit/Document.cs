// STAND-IN (see WebBrowser.cs): the document of the plain WebKit stand-in. It holds its address and the text
// written to it, nothing else: no DOM tree, no elements, no script. What WinForms' HtmlDocument may ask
// beyond that answers "nothing" (null, empty) or, for changes it cannot hold, NotSupportedException.
using System;
using System.Text;
using Mono.WebBrowser.DOM;

namespace Mono.WebKit
{
	/// <summary>
	/// Keeps only the address and the written text. Write appends to one growing buffer and has the
	/// owning browser redraw its text view at once, so the view always shows the address followed
	/// by everything written so far. The other members give fixed empty answers, ignore the call,
	/// or throw.
	/// </summary>
	public class Document : IDocument
	{
		#region Properties

		private readonly string vUrl;
		private readonly StringBuilder vHtml = new StringBuilder();
		private readonly WebBrowser vBrowser;

		public Document(string _Url, WebBrowser _Browser) { vUrl = _Url; vBrowser = _Browser; }

		public string Url { get { return vUrl; } }
		public string Html { get { return vHtml.ToString(); } }
		public string Title { get; set; }
		public string Charset { get; set; }
		public string Cookie { get; set; }
		public string ActiveLinkColor { get; set; }
		public string LinkColor { get; set; }
		public string VisitedLinkColor { get; set; }
		public string Background { get; set; }
		public string BackColor { get; set; }
		public string ForeColor { get; set; }
		public string Domain { get { return ""; } }

		#endregion

		#region IDocument

		public void Write(string text)
		{
			vHtml.Append(text);
			vBrowser.Show();
		}

		public string InvokeScript(string script) { return null; }

		public IElement Active { get { return null; } }
		public IElement Body { get { return null; } }
		public IElement DocumentElement { get { return null; } }
		public IDocumentType DocType { get { return null; } }
		public IElementCollection Anchors { get { return null; } }
		public IElementCollection Applets { get { return null; } }
		public IElementCollection Forms { get { return null; } }
		public IElementCollection Images { get { return null; } }
		public IElementCollection Links { get { return null; } }
		public IDOMImplementation Implementation { get { return null; } }
		public IStylesheetList Stylesheets { get { return null; } }
		public IWindow Window { get { return null; } }
		public IAttribute CreateAttribute(string name) { throw new NotSupportedException(); }
		public IElement CreateElement(string tagName) { throw new NotSupportedException(); }
		public IElement GetElementById(string id) { return null; }
		public IElement GetElement(int x, int y) { return null; }
		public IElementCollection GetElementsByTagName(string id) { return null; }
		public event EventHandler LoadStopped;

		#endregion

		#region INode

		public IAttributeCollection Attributes { get { return null; } }
		public INodeList ChildNodes { get { return null; } }
		public INode FirstChild { get { return null; } }
		public INode LastChild { get { return null; } }
		public string LocalName { get { return "#document"; } }
		public INode Next { get { return null; } }
		public IDocument Owner { get { return this; } }
		public INode Parent { get { return null; } }
		public INode Previous { get { return null; } }
		public NodeType Type { get { return NodeType.Document; } }
		public string Value { get { return null; } set { throw new NotSupportedException(); } }
		public IntPtr AccessibleObject { get { return IntPtr.Zero; } }
		public INode InsertBefore(INode newChild, INode refChild) { throw new NotSupportedException(); }
		public INode ReplaceChild(INode newChild, INode oldChild) { throw new NotSupportedException(); }
		public INode RemoveChild(INode child) { throw new NotSupportedException(); }
		public INode AppendChild(INode child) { throw new NotSupportedException(); }
		public void FireEvent(string eventName) { }
		public void AttachEventHandler(string eventName, EventHandler handler) { }
		public void DetachEventHandler(string eventName, EventHandler handler) { }
		public void AttachEventHandler(string eventName, Delegate handler) { }
		public void DetachEventHandler(string eventName, Delegate handler) { }
		public event NodeEventHandler Click, DoubleClick, KeyDown, KeyPress, KeyUp, MouseDown, MouseEnter, MouseLeave, MouseMove, MouseOver, MouseUp, OnFocus, OnBlur;

		#endregion
	}
}

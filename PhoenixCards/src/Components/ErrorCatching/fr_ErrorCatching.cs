/*
 * Shows an exception in a read-only text box, with a remark label above it and a send button that
 * can be hidden. Callers set Remark, ExceptionToDisplay and IsMailable before showing the form,
 * then read DialogResult: Yes means the user chose to send, and Cancel means the form was closed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Components.ErrorCatching
{
	/// <summary>
	/// Affiche une erreur non traitée: la remarque, puis le type, le message et la pile de
	/// l'exception. Le bouton d'envoi n'est montré que si l'erreur peut être envoyée (IsMailable);
	/// il ferme la fenêtre avec DialogResult.Yes.
	/// </summary>
	public class fr_ErrorCatching : System.Windows.Forms.Form
	{
		#region Designer Variables
		private System.Windows.Forms.Label lbl_Remark;
		private System.Windows.Forms.TextBox tb_Exception;
		private System.Windows.Forms.Button btn_Send;
		private System.Windows.Forms.Button btn_Close;
		#endregion
		#region Private Members
		private Exception vExceptionToDisplay;
		#endregion
		#region Constructors
		public fr_ErrorCatching()
		{
			InitializeComponent();
			this.IsMailable = false;
		}
		#endregion
		#region Public Properties
		/// <summary>
		/// Vrai si l'utilisateur peut choisir d'envoyer l'erreur.
		/// </summary>
		public bool IsMailable
		{
			// The send button's visibility is the only storage for this flag.
			get { return this.btn_Send.Visible; }
			set { this.btn_Send.Visible = value; }
		}

		/// <summary>
		/// L'exception affichée.
		/// </summary>
		public Exception ExceptionToDisplay
		{
			get { return vExceptionToDisplay; }
			set
			{
				vExceptionToDisplay = value;
				// CRLF pairs are first collapsed to LF, then every LF becomes CRLF, so lone LFs in
				// a stack trace also break lines in the multiline TextBox; for example "a\r\nb\nc"
				// becomes "a\r\nb\r\nc", and a null exception empties the box.
				this.tb_Exception.Text = (value == null) ? "" : value.ToString().Replace("\r\n", "\n").Replace("\n", "\r\n");
			}
		}

		/// <summary>
		/// Le texte affiché au-dessus de l'exception.
		/// </summary>
		public string Remark
		{
			get { return this.lbl_Remark.Text; }
			set { this.lbl_Remark.Text = value; }
		}
		#endregion
		#region Designer Methods
		private void InitializeComponent()
		{
			this.lbl_Remark = new System.Windows.Forms.Label();
			this.tb_Exception = new System.Windows.Forms.TextBox();
			this.btn_Send = new System.Windows.Forms.Button();
			this.btn_Close = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lbl_Remark
			// 
			this.lbl_Remark.Location = new System.Drawing.Point(12, 9);
			this.lbl_Remark.Name = "lbl_Remark";
			this.lbl_Remark.Size = new System.Drawing.Size(468, 36);
			this.lbl_Remark.Text = "Une erreur non traitée est survenue.";
			// 
			// tb_Exception
			// 
			this.tb_Exception.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tb_Exception.Location = new System.Drawing.Point(12, 48);
			this.tb_Exception.Multiline = true;
			this.tb_Exception.Name = "tb_Exception";
			this.tb_Exception.ReadOnly = true;
			this.tb_Exception.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.tb_Exception.Size = new System.Drawing.Size(468, 220);
			this.tb_Exception.TabIndex = 2;
			this.tb_Exception.WordWrap = false;
			// 
			// btn_Send
			// 
			this.btn_Send.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btn_Send.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.btn_Send.Location = new System.Drawing.Point(324, 276);
			this.btn_Send.Name = "btn_Send";
			this.btn_Send.Size = new System.Drawing.Size(75, 23);
			this.btn_Send.TabIndex = 1;
			this.btn_Send.Text = "Envoyer";
			// 
			// btn_Close
			// 
			this.btn_Close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btn_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btn_Close.Location = new System.Drawing.Point(405, 276);
			this.btn_Close.Name = "btn_Close";
			this.btn_Close.Size = new System.Drawing.Size(75, 23);
			this.btn_Close.TabIndex = 0;
			this.btn_Close.Text = "Fermer";
			// 
			// fr_ErrorCatching
			// 
			this.AcceptButton = this.btn_Close;
			this.CancelButton = this.btn_Close;
			this.ClientSize = new System.Drawing.Size(492, 311);
			this.Controls.Add(this.lbl_Remark);
			this.Controls.Add(this.tb_Exception);
			this.Controls.Add(this.btn_Send);
			this.Controls.Add(this.btn_Close);
			this.MinimizeBox = false;
			this.Name = "fr_ErrorCatching";
			this.ShowInTaskbar = true;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Erreur";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}

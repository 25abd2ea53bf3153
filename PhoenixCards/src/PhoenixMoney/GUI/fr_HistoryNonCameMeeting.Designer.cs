namespace PhoenixMoney.GUI
{
	partial class fr_HistoryNonCameMeeting
	{
		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		/// <param name="disposing">true si les ressources managées doivent être supprimées; sinon, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Code généré par le Concepteur Windows Form

		private void InitializeComponent()
		{
			this.dgv_Meetings = new System.Windows.Forms.DataGridView();
			this.col_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.col_Meeting = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.col_Flag = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.pnl_Buttons = new System.Windows.Forms.Panel();
			this.btn_OK = new System.Windows.Forms.Button();
			this.btn_Cancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dgv_Meetings)).BeginInit();
			this.pnl_Buttons.SuspendLayout();
			this.SuspendLayout();
			// 
			// dgv_Meetings
			// 
			this.dgv_Meetings.AllowUserToAddRows = false;
			this.dgv_Meetings.AllowUserToDeleteRows = false;
			this.dgv_Meetings.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dgv_Meetings.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.col_ID,
			this.col_Meeting,
			this.col_Flag});
			this.dgv_Meetings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgv_Meetings.Location = new System.Drawing.Point(0, 0);
			this.dgv_Meetings.Name = "dgv_Meetings";
			this.dgv_Meetings.RowHeadersVisible = false;
			this.dgv_Meetings.Size = new System.Drawing.Size(434, 227);
			this.dgv_Meetings.TabIndex = 0;
			// 
			// col_ID
			// 
			this.col_ID.Name = "col_ID";
			this.col_ID.Visible = false;
			// 
			// col_Meeting
			// 
			this.col_Meeting.FillWeight = 80F;
			this.col_Meeting.HeaderText = "Rendez-vous";
			this.col_Meeting.Name = "col_Meeting";
			this.col_Meeting.ReadOnly = true;
			// 
			// col_Flag
			// 
			this.col_Flag.FillWeight = 20F;
			this.col_Flag.Name = "col_Flag";
			// 
			// pnl_Buttons
			// 
			this.pnl_Buttons.Controls.Add(this.btn_OK);
			this.pnl_Buttons.Controls.Add(this.btn_Cancel);
			this.pnl_Buttons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnl_Buttons.Location = new System.Drawing.Point(0, 227);
			this.pnl_Buttons.Name = "pnl_Buttons";
			this.pnl_Buttons.Size = new System.Drawing.Size(434, 35);
			this.pnl_Buttons.TabIndex = 1;
			// 
			// btn_OK
			// 
			this.btn_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btn_OK.Location = new System.Drawing.Point(266, 6);
			this.btn_OK.Name = "btn_OK";
			this.btn_OK.Size = new System.Drawing.Size(75, 23);
			this.btn_OK.TabIndex = 0;
			this.btn_OK.Text = "&Valider";
			this.btn_OK.UseVisualStyleBackColor = true;
			this.btn_OK.Click += new System.EventHandler(this.Click_OK);
			// 
			// btn_Cancel
			// 
			this.btn_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btn_Cancel.Location = new System.Drawing.Point(347, 6);
			this.btn_Cancel.Name = "btn_Cancel";
			this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
			this.btn_Cancel.TabIndex = 1;
			this.btn_Cancel.Text = "&Annuler";
			this.btn_Cancel.UseVisualStyleBackColor = true;
			// 
			// fr_HistoryNonCameMeeting
			// 
			this.AcceptButton = this.btn_OK;
			this.CancelButton = this.btn_Cancel;
			this.ClientSize = new System.Drawing.Size(434, 262);
			this.Controls.Add(this.dgv_Meetings);
			this.Controls.Add(this.pnl_Buttons);
			this.MinimizeBox = false;
			this.Name = "fr_HistoryNonCameMeeting";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Rendez-vous manqués";
			this.Load += new System.EventHandler(this.Event_Load);
			((System.ComponentModel.ISupportInitialize)(this.dgv_Meetings)).EndInit();
			this.pnl_Buttons.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.DataGridView dgv_Meetings;
		private System.Windows.Forms.DataGridViewTextBoxColumn col_ID;
		private System.Windows.Forms.DataGridViewTextBoxColumn col_Meeting;
		private System.Windows.Forms.DataGridViewCheckBoxColumn col_Flag;
		private System.Windows.Forms.Panel pnl_Buttons;
		private System.Windows.Forms.Button btn_OK;
		private System.Windows.Forms.Button btn_Cancel;
	}
}

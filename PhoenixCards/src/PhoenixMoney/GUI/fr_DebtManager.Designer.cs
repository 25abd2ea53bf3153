namespace PhoenixMoney.GUI
{
	partial class fr_DebtManager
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
			this.lbl_Debt = new System.Windows.Forms.Label();
			this.rb_Payment = new System.Windows.Forms.RadioButton();
			this.rb_NewDebt = new System.Windows.Forms.RadioButton();
			this.lbl_Sum = new System.Windows.Forms.Label();
			this.nud_Sum = new System.Windows.Forms.NumericUpDown();
			this.lbl_Error = new System.Windows.Forms.Label();
			this.btn_OK = new System.Windows.Forms.Button();
			this.btn_Cancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.nud_Sum)).BeginInit();
			this.SuspendLayout();
			// 
			// lbl_Debt
			// 
			this.lbl_Debt.Location = new System.Drawing.Point(12, 9);
			this.lbl_Debt.Name = "lbl_Debt";
			this.lbl_Debt.Size = new System.Drawing.Size(310, 20);
			this.lbl_Debt.TabIndex = 0;
			// 
			// rb_Payment
			// 
			this.rb_Payment.AutoSize = true;
			this.rb_Payment.Checked = true;
			this.rb_Payment.Location = new System.Drawing.Point(15, 36);
			this.rb_Payment.Name = "rb_Payment";
			this.rb_Payment.Size = new System.Drawing.Size(69, 17);
			this.rb_Payment.TabIndex = 1;
			this.rb_Payment.TabStop = true;
			this.rb_Payment.Text = "&Paiement";
			this.rb_Payment.UseVisualStyleBackColor = true;
			this.rb_Payment.CheckedChanged += new System.EventHandler(this.Event_ValueChanged);
			// 
			// rb_NewDebt
			// 
			this.rb_NewDebt.AutoSize = true;
			this.rb_NewDebt.Location = new System.Drawing.Point(150, 36);
			this.rb_NewDebt.Name = "rb_NewDebt";
			this.rb_NewDebt.Size = new System.Drawing.Size(96, 17);
			this.rb_NewDebt.TabIndex = 2;
			this.rb_NewDebt.Text = "&Nouvelle dette";
			this.rb_NewDebt.UseVisualStyleBackColor = true;
			// 
			// lbl_Sum
			// 
			this.lbl_Sum.AutoSize = true;
			this.lbl_Sum.Location = new System.Drawing.Point(12, 67);
			this.lbl_Sum.Name = "lbl_Sum";
			this.lbl_Sum.Size = new System.Drawing.Size(52, 13);
			this.lbl_Sum.TabIndex = 3;
			this.lbl_Sum.Text = "Montant :";
			// 
			// nud_Sum
			// 
			this.nud_Sum.Location = new System.Drawing.Point(80, 65);
			this.nud_Sum.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
			this.nud_Sum.Name = "nud_Sum";
			this.nud_Sum.Size = new System.Drawing.Size(100, 20);
			this.nud_Sum.TabIndex = 4;
			this.nud_Sum.ValueChanged += new System.EventHandler(this.Event_ValueChanged);
			// 
			// lbl_Error
			// 
			this.lbl_Error.ForeColor = System.Drawing.Color.Red;
			this.lbl_Error.Location = new System.Drawing.Point(12, 94);
			this.lbl_Error.Name = "lbl_Error";
			this.lbl_Error.Size = new System.Drawing.Size(310, 20);
			this.lbl_Error.TabIndex = 5;
			// 
			// btn_OK
			// 
			this.btn_OK.Location = new System.Drawing.Point(166, 120);
			this.btn_OK.Name = "btn_OK";
			this.btn_OK.Size = new System.Drawing.Size(75, 23);
			this.btn_OK.TabIndex = 6;
			this.btn_OK.Text = "&Enregistrer";
			this.btn_OK.UseVisualStyleBackColor = true;
			this.btn_OK.Click += new System.EventHandler(this.Click_OK);
			// 
			// btn_Cancel
			// 
			this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btn_Cancel.Location = new System.Drawing.Point(247, 120);
			this.btn_Cancel.Name = "btn_Cancel";
			this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
			this.btn_Cancel.TabIndex = 7;
			this.btn_Cancel.Text = "&Annuler";
			this.btn_Cancel.UseVisualStyleBackColor = true;
			// 
			// fr_DebtManager
			// 
			this.AcceptButton = this.btn_OK;
			this.CancelButton = this.btn_Cancel;
			this.ClientSize = new System.Drawing.Size(334, 155);
			this.Controls.Add(this.lbl_Debt);
			this.Controls.Add(this.rb_Payment);
			this.Controls.Add(this.rb_NewDebt);
			this.Controls.Add(this.lbl_Sum);
			this.Controls.Add(this.nud_Sum);
			this.Controls.Add(this.lbl_Error);
			this.Controls.Add(this.btn_OK);
			this.Controls.Add(this.btn_Cancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "fr_DebtManager";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Gestion de la dette";
			((System.ComponentModel.ISupportInitialize)(this.nud_Sum)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Label lbl_Debt;
		private System.Windows.Forms.RadioButton rb_Payment;
		private System.Windows.Forms.RadioButton rb_NewDebt;
		private System.Windows.Forms.Label lbl_Sum;
		private System.Windows.Forms.NumericUpDown nud_Sum;
		private System.Windows.Forms.Label lbl_Error;
		private System.Windows.Forms.Button btn_OK;
		private System.Windows.Forms.Button btn_Cancel;
	}
}

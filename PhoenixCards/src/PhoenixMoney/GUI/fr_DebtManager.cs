using System;
using System.Windows.Forms;

using PhoenixDLL.Class;
using PhoenixDLL.Class.Managers;
using Utils.Logs;

namespace PhoenixMoney.GUI
{
	/// <summary>
	/// Montre la dette du patient et enregistre un paiement (soustrait de la dette) ou une nouvelle
	/// dette (ajoutée). Ferme avec OK une fois la dette enregistrée, avec Cancel sinon.
	/// </summary>
	public partial class fr_DebtManager : Form
	{
		#region Attributes

		private PatientManager vPatientManager;

		#endregion

		#region Constructor

		public fr_DebtManager()
		{
			InitializeComponent();
		}

		#endregion

		#region Methods

		private void ShowDebt()
		{
			this.lbl_Debt.Text = "Dette de " + this.vPatientManager.ToString() + " : " + this.vPatientManager.Debt + " " + Options.Instance.MoneySign;
		}

		#endregion

		#region Events

		/// <summary>
		/// SubDebt only changes the debt in memory and throws, leaving it as it was, on a payment above
		/// the debt: the old debt is then set again and nothing is saved. AddToDebt and UpdateDebt
		/// save at once.
		/// </summary>
		private void Click_OK(object sender, EventArgs e)
		{
			int wSum = (int)this.nud_Sum.Value;
			try
			{
				if (this.rb_Payment.Checked)
				{
					float wOldDebt = this.vPatientManager.Debt;
					try
					{
						this.vPatientManager.SubDebt(wSum);
					}
					catch (ArgumentException)
					{
						this.vPatientManager.SetDebt((int)wOldDebt);
						this.lbl_Error.Text = "Le paiement dépasse la dette du patient.";
						return;
					}
					this.vPatientManager.UpdateDebt((int)this.vPatientManager.Debt);
				}
				else
				{
					this.vPatientManager.AddToDebt(wSum);
				}
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
			catch (Exception ex)
			{
				MessageBox.Show("Impossible d'enregistrer la dette (" + ex.Message + ")",
					"Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
				Log.Instance.Write(ex, this, LogType.Error);
			}
		}

		private void Event_ValueChanged(object sender, EventArgs e)
		{
			this.lbl_Error.Text = "";
		}

		#endregion

		#region Properties

		public PatientManager PatientManager
		{
			get { return this.vPatientManager; }
			set
			{
				this.vPatientManager = value;
				this.ShowDebt();
			}
		}

		#endregion
	}
}

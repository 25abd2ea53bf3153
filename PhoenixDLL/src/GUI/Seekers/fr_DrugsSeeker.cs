/*
 * Drug search window: the user searches either by a name typed in tb_Name or by a type picked in a
 * separate dialog. Each search runs on a background thread held in th_Seeker, and a new search
 * replaces one still running. With the IsConformed option every text change starts a search; with
 * the other options the Enter key does. A double click copies the chosen grid row into
 * vDrugsManager, which SelectedItem returns.
 */
using System;
using System.Windows.Forms;
using System.Threading;

using Utils.DataBase;
using Utils.Logs;

using PhoenixDLL.Class.Managers;
using PhoenixDLL.GUI.Managers;

namespace PhoenixDLL.GUI.Seekers
{
	/// <summary>
	/// Fenêtre permettant la recherche de médicaments.
	/// </summary>
	public partial class fr_DrugsSeeker : Root.fr_RootSeeker
	{
		#region Constructor
		public fr_DrugsSeeker()
		{
			InitializeComponent();

			this.Text = "Recherche de médicaments...";
			this.DeleteVisible = true;

			this.SearchOptionsChanged += Event_SearchOptionsChanged;
		}
		#endregion

		#region Methods

		#region protected
		/// <summary>
		/// Actualise le 'DataGridView' lors de l'activation des critères de recherche.
		/// </summary>
		protected override void RefreshDGV()
		{
			// Only IsConformed searches on every change; other options wait for Enter, which
			// KeyUp_TextBoxes turns into a direct ProcessSeek call.
			if (SearchOption == Seekers.Root.SearchOption.IsConformed)
			{
				this.ProcessSeek();
			}
		}
		#endregion

		#region private

		/// <summary>
		/// Lance la recherche avec les critères donnés
		/// </summary>
		private void ProcessSeek()
		{
			tsPB_ProgressBar.Style = ProgressBarStyle.Marquee;
			// Cleared because a name search passes only the name and option to the thread, not a
			// chosen type.
			lbl_Type.Text = "";

			// Both branches start a fresh ThreadDrugs with the current name and option. The else
			// branch covers the first search, when th_Seeker is still null, and aborts a search
			// still running so two searches never run at once.
			if (th_Seeker != null && !th_Seeker.IsAlive)
			{
				ThreadDrugs threadSeeker = new ThreadDrugs(this);
				threadSeeker.DrugName = tb_Name.Text;
				threadSeeker.SearchOption = this.SearchOption;
				th_Seeker = new Thread(new ThreadStart(threadSeeker.ProcessOnName));
				th_Seeker.Name = "DataBase Thread";
				th_Seeker.Start();
			}
			else
			{
				if (th_Seeker != null)
				{
					th_Seeker.Abort();
				}
				ThreadDrugs threadSeeker = new ThreadDrugs(this);
				threadSeeker.DrugName = tb_Name.Text;
				threadSeeker.SearchOption = this.SearchOption;
				th_Seeker = new Thread(new ThreadStart(threadSeeker.ProcessOnName));
				th_Seeker.Name = "DataBase Thread";
				th_Seeker.Start();
			}
		}
		#region EventHandle
		/// <summary>
		/// Affiche une fenêtre de type fr_TypeSeeker.
		/// </summary>
		private void Click_Type(object sender, EventArgs e)
		{
			fr_DrugsTypeSeeker seek = new fr_DrugsTypeSeeker();
			// Only OK starts a type search, run through ProcessOnType and replacing a running
			// search the same way ProcessSeek does.
			seek.btn_Add.Visible = false;
			DialogResult result = seek.ShowDialog();
			
			if (result == DialogResult.OK)
			{
				lbl_Type.Text = seek.SelectedItem.Type;
				tsPB_ProgressBar.Style = ProgressBarStyle.Marquee;

				if (th_Seeker != null && !th_Seeker.IsAlive)
				{
					ThreadDrugs threadSeeker = new ThreadDrugs(this);
					threadSeeker.DrugsTypeManager = seek.SelectedItem;
					th_Seeker = new Thread(new ThreadStart(threadSeeker.ProcessOnType));
					th_Seeker.Name = "DataBase Thread";
					th_Seeker.Start();
				}
				else
				{
					if (th_Seeker != null)
					{
						th_Seeker.Abort();
					}
					ThreadDrugs threadSeeker = new ThreadDrugs(this);
					threadSeeker.DrugsTypeManager = seek.SelectedItem;
					th_Seeker = new Thread(new ThreadStart(threadSeeker.ProcessOnType));
					th_Seeker.Name = "DataBase Thread";
					th_Seeker.Start();
				}
			}
		}
		/// <summary>
		/// Lance la recherche lors de l'ajout ou la suppression de caractère dans les zones de texte.
		/// </summary>
		private void Event_TextChanged(object sender, EventArgs e)
		{
			this.tt_Tip.Hide(this.tb_Name);
			this.RefreshDGV();
		}
		/// <summary>
		/// Execute les actions correspondant au double-clique.
		/// </summary>
		protected override void ExecuteDoubleClick()
		{
			if (dgv_Results.SelectedRows.Count < 1)
				return;

			// The grid must contain the columns id_Type, id_Medicament, Nom and Rmq; an empty Nom or
			// Rmq cell (DBNull) gives "".
			vDrugsManager.DrugsType.ID = (int)dgv_Results.SelectedRows[0].Cells["id_Type"].Value;
			// Only the type identifier comes from the grid; the full type is then reloaded from
			// the database by that identifier.
			vDrugsManager.DrugsType = DrugsTypeManager.Create(vDrugsManager.DrugsType.ID);
			vDrugsManager.ID = (int)dgv_Results.SelectedRows[0].Cells["id_Medicament"].Value;
			vDrugsManager.Name = dgv_Results.SelectedRows[0].Cells["Nom"].Value.ToString();
			vDrugsManager.Remark = dgv_Results.SelectedRows[0].Cells["Rmq"].Value.ToString();

			// The fields are set before the base call, so SelectedItem already holds this row.
			base.ExecuteDoubleClick();
		}

		/// <summary>
		/// Lance la fenêtre d'ajout de médicament.
		/// </summary>
		protected override void ExecuteAdd()
		{
			fr_DrugsManager manager = new fr_DrugsManager();
			manager.Manager = new DrugsManager();
			manager.Use = Managers.Use.Add;

			DialogResult Result = manager.ShowDialog();

			// Nothing is refreshed on cancel; after an add, RefreshDGV searches again only under
			// IsConformed.
			if (Result != DialogResult.OK)
				return;
			this.RefreshDGV();
		}

		/// <summary>
		/// Execute les actions correspondant au bouton supprimer.
		/// </summary>
		protected override void ExecuteDel()
		{
			try
			{
				// The first selected row is used; with none selected the index throws, and the
				// general catch shows it as an error.
				DrugsManager TempDrug = DrugsManager.Create((int)dgv_Results.SelectedRows[0].Cells["id_Medicament"].Value);
				DialogResult Result = MessageBox.Show("Voulez-vous supprimer ce médicament (" + TempDrug.ToString() + ")?", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (Result != DialogResult.Yes)
					return;

				TempDrug.Delete();
				this.RefreshDGV();

			}
			catch (System.Data.OleDb.OleDbException ex)
			{
				MessageBox.Show("Impossible de supprimer le médicament.\r\n" + ex.Message, "Attention", MessageBoxButtons.OK, MessageBoxIcon.Information);

				Log.Instance.Write(ex.Message, this, LogType.FILE_AND_CONSOLE);
			}
			catch (Exception Exep)
			{
				MessageBox.Show("Une erreur est survenue.\r\n" + Exep.Message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Hand);

				Log.Instance.Write(Exep.Message, this, LogType.FILE_AND_CONSOLE);
			}
		}
		protected void Event_SearchOptionsChanged(object sender, EventArgs e)
		{
			if (SearchOption == Seekers.Root.SearchOption.Contains)
			{
				// Shown for 5000 ms at the name box when Contains is chosen, telling the user to
				// press Enter.
				tt_Tip.Show("Entrez vos critères de recherche dans les zones de texte,\r\nensuite appuyez sur \"ENTREE\" pour commencer la recherche.",tb_Name, tb_Name.Location, 5000);
				
			}
		}

		private void KeyUp_TextBoxes(object sender, KeyEventArgs e)
		{
			if (e.KeyData == Keys.Enter)
			{
				ProcessSeek();
			}
		}
		#endregion
		#endregion

		#endregion

		#region Accessors & Mutators

		#region Accesseurs et mutateurs publics

		/// <summary>
		/// Obtient l'élément sélectionné par l'utilisateur.
		/// </summary>
		/// <value>L'élement sélectionné.</value>
		public DrugsManager SelectedItem
		{
			get
			{
				return vDrugsManager;
			}
		}
		#endregion
		#region Attributs
		/// <summary>
		/// Starts as an empty DrugsManager, so SelectedItem is not null even before a double click.
		/// </summary>
		private DrugsManager vDrugsManager = new DrugsManager();
		#endregion
		#endregion
	}
}

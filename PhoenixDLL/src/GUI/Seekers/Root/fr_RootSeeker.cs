using System;
using System.Data;
using System.Data.OleDb;
using System.Threading;
using System.Windows.Forms;

using Utils.DataBase;
using Utils.Logs;

using PhoenixDLL.Class;

namespace PhoenixDLL.GUI.Seekers.Root
{
	/// <summary>
	/// Base des fenêtres de recherche: les critères propres à chaque chercheur occupent le haut de
	/// la fenêtre, les résultats s'affichent dans dgv_Results. Un double-clic sur un résultat le
	/// choisit et ferme la fenêtre avec DialogResult.OK.
	/// </summary>
	public partial class fr_RootSeeker : Form
	{
		#region Constructor
		public fr_RootSeeker()
		{
			InitializeComponent();
		}
		#endregion

		#region Methods

		#region protected
		/// <summary>
		/// Actualise le 'DataGridView': cherche à la frappe en mode IsConformed; sinon la touche
		/// "ENTREE" lance la recherche (KeyUp_TextBoxes).
		/// </summary>
		protected virtual void RefreshDGV()
		{
			if (SearchOption == SearchOption.IsConformed)
			{
				this.ProcessSeek();
			}
		}

		/// <summary>
		/// Lance la recherche avec les critères saisis; les chercheurs la redéfinissent.
		/// </summary>
		protected virtual void ProcessSeek()
		{
		}

		/// <summary>
		/// Choisit le résultat sélectionné: les chercheurs lisent la ligne puis appellent celle-ci.
		/// </summary>
		protected virtual void ExecuteDoubleClick()
		{
			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Ajoute un élément (bouton "Ajouter...").
		/// </summary>
		protected virtual void ExecuteAdd()
		{
		}

		/// <summary>
		/// Supprime l'élément sélectionné (bouton "Supprimer", visible selon DeleteVisible).
		/// </summary>
		protected virtual void ExecuteDel()
		{
		}

		/// <summary>
		/// Lance la requête enregistrée _Procedure, chaque texte devenant un paramètre LIKE selon
		/// SearchOption, et affiche son résultat.
		/// </summary>
		protected void Seek(string _Procedure, params string[] _Texts)
		{
			try
			{
				OleDbSql SqlManager = new OleDbSql(Options.Instance.Path);
				SqlManager.PrepareProcedure(_Procedure);
				for (int i = 0; i < _Texts.Length; i++)
				{
					SqlManager.Parameters.Add("[_Text" + i + "]", OleDbType.VarChar).Value = Pattern(this.SearchOption, _Texts[i]);
				}
				DataSet ds = new DataSet();
				SqlManager.ExecuteSqlProcedure(ref ds);
				this.RefreshFromThread(ds);
			}
			catch (Exception ex)
			{
				MessageBox.Show("La recherche a échoué.\r\n" + ex.Message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
				Log.Instance.Write(ex, this, LogType.Error);
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			this.RefreshDGV();
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// A search still running has nowhere to show its rows.
			if (th_Seeker != null && th_Seeker.IsAlive)
			{
				th_Seeker.Abort();
			}
			base.OnFormClosing(e);
		}
		#endregion

		#region internal
		/// <summary>
		/// Motif LIKE du texte: le début du champ (IsConformed) ou n'importe quelle partie (Contains).
		/// </summary>
		internal static string Pattern(SearchOption _Option, string _Text)
		{
			return (_Option == SearchOption.Contains ? "%" : "") + _Text + "%";
		}

		/// <summary>
		/// Affiche le résultat d'une recherche (les colonnes d'identifiants restent cachées) et arrête
		/// la barre de progression. Appelée sur le thread de la fenêtre.
		/// </summary>
		internal void RefreshFromThread(DataSet _ds)
		{
			this.tsPB_ProgressBar.Style = ProgressBarStyle.Blocks;
			this.dgv_Results.DataSource = null;
			if (_ds == null || _ds.Tables.Count == 0)
				return;

			this.dgv_Results.DataSource = _ds.Tables[0];
			foreach (DataGridViewColumn column in this.dgv_Results.Columns)
			{
				column.Visible = !column.Name.StartsWith("id_", StringComparison.OrdinalIgnoreCase);
			}
			this.dgv_Results.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
		}
		#endregion

		#region EventHandle
		private void CheckedChanged_SearchOption(object sender, EventArgs e)
		{
			// Both buttons raise CheckedChanged: only the one being checked counts.
			if (!((RadioButton)sender).Checked)
				return;

			if (SearchOptionsChanged != null)
			{
				SearchOptionsChanged(this, EventArgs.Empty);
			}
			this.RefreshDGV();
		}

		private void CellDoubleClick_Results(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex < 0)
				return;
			this.ExecuteDoubleClick();
		}

		private void Click_Add(object sender, EventArgs e)
		{
			this.ExecuteAdd();
		}

		private void Click_Delete(object sender, EventArgs e)
		{
			this.ExecuteDel();
		}

		/// <summary>
		/// Actualise la liste à chaque frappe dans une zone de critère (voir RefreshDGV).
		/// </summary>
		protected void Event_TextChanged(object sender, EventArgs e)
		{
			this.RefreshDGV();
		}

		/// <summary>
		/// La touche "ENTREE" dans une zone de critère lance la recherche.
		/// </summary>
		protected void KeyUp_TextBoxes(object sender, KeyEventArgs e)
		{
			if (e.KeyData == Keys.Enter)
			{
				this.ProcessSeek();
			}
		}
		#endregion

		#endregion

		#region Accessors & Mutators
		/// <summary>
		/// Se produit quand l'utilisateur change de critère de comparaison.
		/// </summary>
		public event EventHandler SearchOptionsChanged;

		/// <summary>
		/// Critère de comparaison choisi.
		/// </summary>
		public SearchOption SearchOption
		{
			get
			{
				return this.rb_Contains.Checked ? SearchOption.Contains : SearchOption.IsConformed;
			}
		}

		/// <summary>
		/// Affiche ou cache le bouton "Supprimer".
		/// </summary>
		public bool DeleteVisible
		{
			get
			{
				return vDeleteVisible;
			}
			set
			{
				vDeleteVisible = value;
				this.btn_Delete.Visible = value;
			}
		}

		#region Attributs
		private bool vDeleteVisible = false;
		/// <summary>
		/// Thread de recherche en cours (chercheurs qui cherchent hors du thread de la fenêtre).
		/// </summary>
		protected Thread th_Seeker = null;
		#endregion
		#endregion
	}
}

using System;
using System.Data;
using System.Data.OleDb;
using System.Threading;

using Utils.DataBase;
using Utils.Logs;

using PhoenixDLL.Class;
using PhoenixDLL.Class.Managers;
using PhoenixDLL.GUI.Seekers.Root;

namespace PhoenixDLL.GUI.Seekers
{
	/// <summary>
	/// Recherche de médicaments de fr_DrugsSeeker, lancée sur un thread à part: le résultat
	/// (id_Medicament, id_Type, Nom, Type, Rmq) est remis à la fenêtre sur son propre thread.
	/// </summary>
	class ThreadDrugs
	{
		private fr_DrugsSeeker vFrame;
		private string vDrugName = "";
		private SearchOption vSearchOption = SearchOption.IsConformed;
		private DrugsTypeManager vDrugsTypeManager = new DrugsTypeManager();

		private delegate void DelegateRefreshGui(DataSet _ds);

		#region Constructeur

		public ThreadDrugs(fr_DrugsSeeker _Frame)
		{
			vFrame = _Frame;
		}

		#endregion

		#region Process

		/// <summary>
		/// Médicaments dont le nom correspond à DrugName selon SearchOption.
		/// </summary>
		public void ProcessOnName()
		{
			Process("SEEK_MedicamentOnName", OleDbType.VarChar, fr_RootSeeker.Pattern(vSearchOption, vDrugName));
		}

		/// <summary>
		/// Médicaments du type DrugsTypeManager.
		/// </summary>
		public void ProcessOnType()
		{
			Process("SEEK_MedicamentOnType", OleDbType.Integer, vDrugsTypeManager.ID);
		}

		private void Process(string _Procedure, OleDbType _Type, object _Value)
		{
			DataSet ds = new DataSet();
			try
			{
				OleDbSql SqlManager = new OleDbSql(Options.Instance.Path);
				SqlManager.PrepareProcedure(_Procedure);
				SqlManager.Parameters.Add("[_Value]", _Type).Value = _Value;
				SqlManager.ExecuteSqlProcedure(ref ds);
			}
			catch (ThreadAbortException)
			{
				// A newer search replaced this one.
				return;
			}
			catch (Exception ex)
			{
				Log.Instance.Write(ex, this, LogType.Error);
				ds = null;
			}

			try
			{
				vFrame.Invoke(new DelegateRefreshGui(vFrame.RefreshFromThread), new object[] { ds });
			}
			catch (Exception ex) when (ex is InvalidOperationException || ex is ObjectDisposedException)
			{
				// The window was closed during the search.
			}
		}

		#endregion

		#region Propriétés

		public string DrugName
		{
			get { return vDrugName; }
			set { vDrugName = value; }
		}

		public SearchOption SearchOption
		{
			get { return vSearchOption; }
			set { vSearchOption = value; }
		}

		public DrugsTypeManager DrugsTypeManager
		{
			get { return vDrugsTypeManager; }
			set { vDrugsTypeManager = value; }
		}

		#endregion
	}
}

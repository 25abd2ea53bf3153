using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel;

using PhoenixDLL.Editors;
using Utils.Misc;
using Utils.DataBase;

namespace PhoenixDLL.Class.Managers
{
	/// <summary>
	/// Classe Rendez-vous.
	/// </summary>
	/// <seealso cref="MeetingSet" />
	/// <seealso cref="Management.MeetingSet" />
	/// <seealso cref="Management.RootMeetingSet" />
	/// <seealso cref="MeetingManager" />
	public class MeetingManager : Interface.IManager<MeetingManager>
	{
		#region Attributs
		int vIDRdv = -1;
		DateTime vStart = new DateTime();
		DateTime vEnd = new DateTime();
		string vTitle = "";
		string vMessage = "";
		bool vEmpty = true;

		bool vCame = false;
		bool vPayed = false;

		/// <summary>
		/// Bound to the options path at construction; a later change of that path does not reach
		/// this instance.
		/// </summary>
		protected OleDbSql SqlManager = new OleDbSql(PhoenixDLL.Class.Options.Instance.Path);
		#endregion
		#region Constructeurs
		public MeetingManager()
		{
		}
		#endregion

		#region Méthodes
		#region public
		public void Update()
		{
			// Same positional order as MeetingSet.Modify: start, end, message, title, id, came,
			// payed.
			SqlManager.PrepareProcedure("UPDATE_RendezVous");
			SqlManager.Parameters.Add("[_Debut]", System.Data.OleDb.OleDbType.Date).Value = this.Start;
			SqlManager.Parameters.Add("[_Fin]", System.Data.OleDb.OleDbType.Date).Value = this.End;
			SqlManager.Parameters.Add("[Message]", System.Data.OleDb.OleDbType.VarChar).Value = Message;
			SqlManager.Parameters.Add("[_Titre]", System.Data.OleDb.OleDbType.VarChar).Value = this.Title;
			SqlManager.Parameters.Add("[_ID]", System.Data.OleDb.OleDbType.Integer).Value = this.IDMeeting;
			SqlManager.Parameters.Add("[_Came]", System.Data.OleDb.OleDbType.Boolean).Value = vCame;
			SqlManager.Parameters.Add("[_Payed]", System.Data.OleDb.OleDbType.Boolean).Value = vPayed;

			SqlManager.ExecuteNonQueryProcedure();
		}

		public void Add()
		{
			// The new row's key comes back through obj and becomes IDMeeting, so Update and Delete
			// reach the added row.
			SqlManager.PrepareProcedure("INSERT_RendezVous");
			SqlManager.Parameters.Add("[_IDPatient]", System.Data.OleDb.OleDbType.Integer).Value = this.Patient.IDPatient;
			SqlManager.Parameters.Add("[_Debut]", System.Data.OleDb.OleDbType.Date).Value = this.Start;
			SqlManager.Parameters.Add("[_Fin]", System.Data.OleDb.OleDbType.Date).Value = this.End;
			SqlManager.Parameters.Add("[_Titre]", System.Data.OleDb.OleDbType.VarChar).Value = Title;
			SqlManager.Parameters.Add("[Msg]", System.Data.OleDb.OleDbType.VarChar).Value = Message;

			object obj = new object();
			SqlManager.ExecuteNonQueryProcedure(ref obj);
			IDMeeting = (int)obj;
		}

		public void Delete()
		{
			// The identifier is concatenated as an integer literal; with the default -1 no row
			// matches and nothing is deleted.
			string query = "DELETE * FROM RendezVous WHERE id_rdv = " + this.IDMeeting + ";";
			SqlManager.ExecuteNonQuery(query);
		}

		public MeetingManager Create()
		{
			// The query uses this instance's identifier but fills a new instance; this one is left
			// unchanged.
			string query = "SELECT * FROM RendezVous WHERE id_rdv = " + vIDRdv;
			DataSet setCreate = new DataSet();
			int nbRows = SqlManager.ExecuteSql(query, ref setCreate);

			// Zero rows throws; if several rows match, only the first is used.
			if(nbRows < 1)
				throw new Exception("Aucun rendez-vous n'existe pour cet identifiant!");

			MeetingManager meeting = new MeetingManager();
			meeting.vEmpty = false;
			meeting.IDMeeting = (int)setCreate.Tables[0].Rows[0]["id_Rdv"];
			meeting.Patient = PatientManager.Create((int)setCreate.Tables[0].Rows[0]["id_Patient"]);
			meeting.Came = (bool)setCreate.Tables[0].Rows[0]["came_to_rdv"];
			meeting.Payed = (bool)setCreate.Tables[0].Rows[0]["a_paye"];
			meeting.Start = (DateTime)setCreate.Tables[0].Rows[0]["Debut"];
			meeting.End = (DateTime)setCreate.Tables[0].Rows[0]["Fin"];
			// A null Titre or Message becomes "", as MeetingSet.Fill maps it.
			meeting.Title = setCreate.Tables[0].Rows[0]["Titre"].Equals(DBNull.Value) ? "" : (string)setCreate.Tables[0].Rows[0]["Titre"];
			meeting.Message = setCreate.Tables[0].Rows[0]["Message"].Equals(DBNull.Value) ? "" : (string)setCreate.Tables[0].Rows[0]["Message"];
			return meeting;
		}

		/// <summary>
		/// The temporary instance only carries the identifier needed by Create().
		/// </summary>
		public static MeetingManager Create(int _ID)
		{
			MeetingManager manager = new MeetingManager();
			manager.IDMeeting = _ID;
			return manager.Create();
		}
		#endregion
		#endregion
		#region Accesseurs et mutateurs
		#region Accesseurs et mutateurs publics

		#region Attributs renvoyés par les accesseurs
		/// <summary>
		/// Obtient une valeur indiquant si l'objet est vide.
		/// </summary>
		/// <value><c>true</c> si l'objet est vide; sinon, <c>false</c>.</value>
		[Browsable(false)]
		public bool Empty
		{
			get
			{
				return vEmpty;
			}
		}

		#region ConvertDate
		/// <summary>
		/// Convertit les dates en chaîne de caractères.
		/// </summary>
		/// <returns>Une chaine de caractères représentant l'objet courant.</returns>
		public override string ToString()
		{
			// Only the start date is printed, so a meeting ending on another day shows just its
			// start day.
			return "Le " + vStart.ToShortDateString() + " de " + vStart.ToShortTimeString() + " à " + vEnd.ToShortTimeString();
		}
		#endregion
		#endregion

		#region Attributs propres aux propriétés

		#region IDMeeting
		/// <summary>
		/// Obtient ou définit l'identifiant du rendez-vous.
		/// </summary>
		/// <value>L'identifiant du rendez-vous.</value>
		[Browsable(false)]
		public int IDMeeting
		{
			get
			{
				return this.vIDRdv;
			}
			set
			{
				this.vIDRdv = value;
			}
		}
		#endregion

		#region Patient
		PatientManager vPatientManager = new PatientManager();

		/// <summary>
		/// Obtient ou définit un patient.
		/// </summary>
		/// <value>Un patient.</value>
		[Description("Selectionne le patient du rendez-vous"), Category("1- Patient"), Editor(typeof(UIPatientEditor), typeof(UITypeEditor)), DisplayName("Patient")]
		public PatientManager Patient
		{
			get
			{
				return vPatientManager;
			}
			set
			{
				vPatientManager = value;
			}
		}
		#endregion

		#region Start
		/// <summary>
		/// Obtient ou définit la date de début.
		/// </summary>
		/// <value>La date de début.</value>
		[Category("2- Dates"), Description("Indique la date de début du rendez-vous"), DisplayName("Début du rendez-vous")]
		public DateTime Start
		{
			get
			{
				return vStart;
			}
			set
			{
				vStart = value;
			}
		}
		#endregion

		#region End
		/// <summary>
		/// Obtient ou définit la date de fin.
		/// </summary>
		/// <value>La date de fin.</value>
		[Category("2- Dates"), Description("Indique la date de fin du rendez-vous"), DisplayName("Fin du rendez-vous")]
		public DateTime End
		{
			get
			{
				return vEnd;
			}
			set
			{
				vEnd = value;
			}
		}
		#endregion

		#region Titre
		/// <summary>
		/// Obtient ou définit le titre du rendez-vous.
		/// </summary>
		/// <value>Le titre du rendez-vous.</value>
		[DisplayName("Titre du rendez-vous"), Category("3- Texte"), Description("Indique le titre du rendez-vous")]
		public string Title
		{
			get
			{
				return vTitle;
			}
			set
			{
				vTitle = value;


			}
		}
		#endregion

		#region Message
		/// <summary>
		/// Obtient ou définit le message du rendez-vous.
		/// </summary>
		/// <value>Le message du rendez-vous.</value>
		[Description("Indique le message du rendez-vous"), DisplayName("Message du rendez-vous"), Category("3- Texte")]
		public string Message
		{
			get
			{
				return vMessage;
			}
			set
			{
				vMessage = value;
			}
		}
		#endregion

		/// <summary>
		/// Obtient ou définit une valeur indiquant si le patient est venu au rendez-vous.
		/// </summary>
		/// <value><c>true</c> si le patient est venu; sinon, <c>false</c>.</value>
		[Description("Indique si le patient est venu à ce rendez-vous"), DisplayName("Est venu à ce rendez-vous"), Category("4- Binaire")]
		public bool Came
		{
			get
			{
				return vCame;
			}
			set
			{
				vCame = value;
			}
		}

		/// <summary>
		/// Obtient ou définit une valeur indiquant si le patient a payé le rendez-vous.
		/// </summary>
		/// <value><c>true</c> si le rendez-vous a été payé; sinon, <c>false</c>.</value>
		[DisplayName("A payé ce rendez-vous"), Description("Indique si le patient a payé ce rendez-vous"), Category("4- Binaire")]
		public bool Payed
		{
			get
			{
				return vPayed;
			}
			set
			{
				vPayed = value;
			}
		}
		#endregion
		#endregion
		#endregion
	}
}

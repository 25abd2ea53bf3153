/*
 * Runs the main patient window. The user picks a patient through seeker dialogs, and the window
 * then shows that patient's medical card text with keyword colouring, their prescription history
 * and their photos. It also opens add, modify and delete dialogs for doctors, mutuelles,
 * reputations, drug types, drugs and patients. Selecting a patient goes through
 * SetFrameOnPatientSelection, which fills the card, keeps the loaded text for undo, colours it,
 * and then calls UpdatePatientData, FillWithPrescription and RefreshPics. vIsLoading and vIsSaved
 * track unsaved edits, and SaveCards and UpdateCards write the card back through a stored
 * procedure. Keyword colouring either redraws the whole text or styles one word each time Space or
 * Enter is released, using m_StartIdx and m_InsertLength to find that word.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Components.TypeEditors.GUI;
using PhoenixCards.Class;
using PhoenixCards.Presenter;
using PhoenixDLL.Class;
using PhoenixDLL.Class.Exceptions;
using PhoenixDLL.Class.Managers;
using PhoenixDLL.GUI;
using PhoenixDLL.GUI.Managers;
using PhoenixDLL.GUI.Managers.Root;
using PhoenixDLL.GUI.Seekers;
using PhoenixMoney.GUI;
using PhoenixPics;
using Utils;
using Utils.DataBase;
using Utils.ImageProcessing;
using Utils.Logs;
using Utils.Misc;

namespace PhoenixCards.GUI
{
	/// <summary>
	/// Main form holding the loaded patient, the shared OleDb helper and the UI state that the
	/// menu, toolbar and status-bar handlers read and update.
	/// </summary>
	public class fr_Main : System.Windows.Forms.Form
	{
		#region Attributes

		/// <summary>
		/// Window title, assigned to Text at the end of InitializeComponent.
		/// </summary>
		private const string vFrameText = "Phoenix - Pata";
		/// <summary>
		/// Set to false by the card's TextChanged handler once loading is over, and back to true
		/// only after SaveCards writes successfully. Event_FormClosing asks about saving only while
		/// this is false and a patient is loaded.
		/// </summary>
		private bool vIsSaved = true;
		/// <summary>
		/// Shared helper built in a field initializer, so it runs before the constructor body and
		/// Options.Instance.Path must already be set when the form is created. The photo handlers
		/// and UpdateCards use it, while FillWithPrescription builds its own helper.
		/// </summary>
		private OleDbSql SqlManager = new OleDbSql( Options.Instance.Path );
		/// <summary>
		/// Options object whose OptionChanged event the constructor subscribes to, so that toolbar
		/// sizing is applied again when options change.
		/// </summary>
		private Options opt = Options.GetInstance();
		/// <summary>
		/// Filled by the constructor with the tab pages in designer order: card, prescriptions,
		/// photos.
		/// </summary>
		private List<TabPage> vTabPage = new List<TabPage>();
		/// <summary>
		/// Slot 5 receives the card text as it was when the patient was selected, and
		/// MenuClick_Previous restores the card from that slot.
		/// </summary>
		private string[] vPreviousState = new string[8];
		/// <summary>
		/// True from construction until the first card TextChanged. While it is set, Saved reports
		/// true and UpdatePatientData skips the photo recount.
		/// </summary>
		private bool vIsLoading = true;

		/// <summary>
		/// Caret offset where the word now being typed begins, used by tb_FicheMed_KeyUp. It is set
		/// to the text length when a patient loads, to the caret on a mouse click, and to the caret
		/// after each word separator.
		/// </summary>
		private int m_StartIdx;

		#region Member

		/// <summary>
		/// Patient du programme (manipulation des cartes)
		/// </summary>
		private PatientManager vPatientManager;
		/// <summary>
		/// Instance de la classe pour gérer les cartes des patients
		/// </summary>
		private TimeCardManager vTimeCardManager;
		/// <summary>
		/// Exposed through the MeetingSet property and handed to fr_Today when today's meetings are
		/// managed.
		/// </summary>
		private MeetingSet vMeetingSet;

		#endregion

		/// <summary>
		/// Macros listed under both the toolbar split button and the Format menu. Each item shows a
		/// macro's Title, and clicking it appends that macro's Value to the card.
		/// </summary>
		private Macro[] vMacros;
		/// <summary>
		/// Keyword groups, each with a colour name and a space-separated keyword list.
		/// Event_FrameLoad loads them and the highlight settings dialog replaces them. An empty
		/// array means nothing is coloured.
		/// </summary>
		private KeywordItem[] m_KeywordItems;
		/// <summary>
		/// Replacé à 0 tous les espace ont été trouvés, utilisé dans tb_FicheMed_KeyUp()
		/// </summary>
		private int m_InsertLength;
		private string[] m_Keywords = { "" };

		#endregion

		#region Designer

		/// <summary>
		/// Container that owns the context menus and the thumbnail image list, so disposing it
		/// releases them with the form.
		/// </summary>
		private System.ComponentModel.IContainer components; 
		// Menu
		private System.Windows.Forms.MenuStrip ms_Menu;
		private System.Windows.Forms.ToolStripMenuItem tsMenu_Fichier;
		private System.Windows.Forms.ToolStripMenuItem tsMenu_Recherche;
		private System.Windows.Forms.ToolStripSeparator tssFile_3;
		private System.Windows.Forms.ToolStripMenuItem tsMenu_Previous;
		private System.Windows.Forms.ToolStripMenuItem tsMenu_Quit;
		private System.Windows.Forms.ToolStripMenuItem tsMenu_Aide;
		private System.Windows.Forms.ToolStripMenuItem tsMenu_Options;
		// Status
		private System.Windows.Forms.StatusStrip ss_Status;
		private System.Windows.Forms.ToolStripStatusLabel tssl_Name;
		// Tabs
		private System.Windows.Forms.TabPage tab_FicheMed;
		private System.Windows.Forms.TabPage tab_Prescription;
		private System.Windows.Forms.ToolStripMenuItem tsMenu_Save;
		private System.Windows.Forms.ToolStripStatusLabel tssl_Updated;
		private System.Windows.Forms.ToolStripMenuItem tsMenu_Debug;
		private System.Windows.Forms.ToolStripMenuItem tsMenu_SeekDoctor;
		private System.Windows.Forms.ToolStripMenuItem tsMenu_Reputation;
		private System.Windows.Forms.ToolStripSeparator tss_File2;
		private System.Windows.Forms.ToolStripMenuItem tsMenu_Modification;
		private System.Windows.Forms.ToolStripMenuItem tsMenu_Supprimer;
		private System.Windows.Forms.ToolStripMenuItem tsMenu_Honoraire;
		private System.Windows.Forms.ToolStripMenuItem tsMenu_Manage;
		private System.Windows.Forms.ToolStripMenuItem tsMenu_AddDoctor;
		private System.Windows.Forms.ToolStripMenuItem tsMenu_AddReput;
		private System.Windows.Forms.ToolStripMenuItem tsMenu_AddHonoraire;
		private System.Windows.Forms.ToolStripMenuItem tsMenu_ModDoctor;
		private System.Windows.Forms.ToolStripMenuItem tsMenu_ModReput;
		private System.Windows.Forms.ToolStripMenuItem tsMenu_ModHonoraire;
		private System.Windows.Forms.ToolStripMenuItem tsMenu_AddPatient;
		private System.Windows.Forms.ToolStripMenuItem tsMenu_About;
		private System.Windows.Forms.ToolStripMenuItem tsMenu_AddPic;
		private System.Windows.Forms.ToolStripSeparator tss_Debug1;
		private System.Windows.Forms.ToolStripMenuItem tsMenu_ViewPic;
		private System.Windows.Forms.ToolStripMenuItem tsMenu_AddDrug;
		private System.Windows.Forms.ToolStripSeparator tss_Debug2;
		private System.Windows.Forms.ToolStripMenuItem tsMenu_NewPatientSeeker;
		private System.Windows.Forms.ToolStripMenuItem tsMenu_NewDoctorSeeker;
		private System.Windows.Forms.ToolStripMenuItem tsMenu_TypeMedicamentSeeker;
		private System.Windows.Forms.ToolStripSeparator tss_Debug3;
		private System.Windows.Forms.ToolStripMenuItem tsMenu_MutuelleSeeker;
		private System.Windows.Forms.ToolStripMenuItem tsMenu_ReputationSeeker;
		private System.Windows.Forms.ToolStripMenuItem tsMenu_DrugSeeker;
		private System.Windows.Forms.ToolStripMenuItem tsMenu_AddTypeDrug;
		private System.Windows.Forms.ToolStripSeparator tss_Debug4;
		private System.Windows.Forms.ToolStripMenuItem tsMenu_LongTextEditor;
		private System.Windows.Forms.ToolStripMenuItem tsMenu_Format;
		private System.Windows.Forms.ToolStripMenuItem tsMenu_AddDate;
		private System.Windows.Forms.ToolStripMenuItem tsMenu_AddSeparator;
		private System.Windows.Forms.ToolStripContainer tsc_Container;
		private System.Windows.Forms.ToolStrip ts_Menu;
		private System.Windows.Forms.ToolStripButton tsb_Cancel;
		private System.Windows.Forms.ContextMenuStrip cms_MenuBar;
		private System.Windows.Forms.ToolStripMenuItem tsMenu_SeekCancel;
		private System.Windows.Forms.ToolStripMenuItem tsMenu_SaveNQuit;
		private System.Windows.Forms.ToolStripButton tsb_SaveNQuit;
		private System.Windows.Forms.ToolStripMenuItem tsMenu_ModTypeDrug;
		private System.Windows.Forms.ToolStripMenuItem tsMenu_ModDrug;
		private System.Windows.Forms.ToolStripMenuItem tsMenu_ModPatient;
		private System.Windows.Forms.ToolStripSeparator tss_Manager2;
		private System.Windows.Forms.ToolStripMenuItem tsMenu_DelDoc;
		private System.Windows.Forms.ToolStripMenuItem tsMenu_DelMutuelle;
		private System.Windows.Forms.ToolStripMenuItem tsMenu_DelReput;
		private System.Windows.Forms.ToolStripMenuItem tsMenu_DelTypeDrug;
		private System.Windows.Forms.ToolStripMenuItem tsMenu_DelDrug;
		private System.Windows.Forms.ToolStripButton tsb_Save;
		private System.Windows.Forms.ToolStripSplitButton tssb_Seek;
		private System.Windows.Forms.ToolStripMenuItem tsmi_DeepSearch;
		private System.Windows.Forms.ToolStripSeparator tss_File1;
		private System.Windows.Forms.TableLayoutPanel tlp_GeneralPresc;
		private System.Windows.Forms.DataGridView dgv_Prescription;
		private System.Windows.Forms.ContextMenuStrip cms_DgvMenu;
		private System.Windows.Forms.ToolStripMenuItem tsmi_ModifyPrescription;
		private System.Windows.Forms.ToolStripMenuItem tsmi_DelPrescription;
		private System.Windows.Forms.Button btn_AddPrescription;
		private System.Windows.Forms.ToolStripSplitButton tsb_Doctor;
		private System.Windows.Forms.ToolStripMenuItem tsmi_AddDoc;
		private System.Windows.Forms.ToolStripMenuItem tsmi_ModDoc;
		private System.Windows.Forms.ToolStripMenuItem tsmi_DelDoc;
		private System.Windows.Forms.ToolStripSeparator tss_Sep1;
		private System.Windows.Forms.ToolStripSplitButton tsb_Patient;
		private System.Windows.Forms.ToolStripMenuItem tsmi_AddPatient;
		private System.Windows.Forms.ToolStripMenuItem tsmi_ModPatient;
		private System.Windows.Forms.ToolStripSplitButton tsb_Reputation;
		private System.Windows.Forms.ToolStripMenuItem tsmi_AddReput;
		private System.Windows.Forms.ToolStripMenuItem tsmi_ModReput;
		private System.Windows.Forms.ToolStripMenuItem tsmi_DelReput;
		private System.Windows.Forms.ToolStripSplitButton tsb_TypeDrug;
		private System.Windows.Forms.ToolStripMenuItem tsmi_AddDrugType;
		private System.Windows.Forms.ToolStripMenuItem tsmi_ModDrugType;
		private System.Windows.Forms.ToolStripMenuItem tsmi_DelDrugType;
		private System.Windows.Forms.ToolStripSplitButton tsb_Drug;
		private System.Windows.Forms.ToolStripMenuItem tsmi_AddDrug;
		private System.Windows.Forms.ToolStripMenuItem tsmi_ModDrug;
		private System.Windows.Forms.ToolStripMenuItem tsmi_DelDrug;
		private System.Windows.Forms.ToolStripSplitButton tsb_Mutuelle;
		private System.Windows.Forms.ToolStripMenuItem tsmi_AddMut;
		private System.Windows.Forms.ToolStripMenuItem tsmi_ModMut;
		private System.Windows.Forms.ToolStripMenuItem tsmi_DelMut;
		private System.Windows.Forms.ToolStripSeparator tss_Sep2;
		private System.Windows.Forms.ToolStripButton tsb_Separator;
		private System.Windows.Forms.ToolStripButton tsb_Date;
		private System.Windows.Forms.ToolStripSeparator tss_Manager1;
		private System.Windows.Forms.ToolStripButton tsb_Today;
		private System.Windows.Forms.ToolStripMenuItem tsMenu_Today;
		private System.Windows.Forms.ToolStripSeparator tss_Separator;
		private System.Windows.Forms.ToolStripStatusLabel tssl_Debt;
		private System.Windows.Forms.ToolStripStatusLabel tssl_HasRdv;
		private System.Windows.Forms.ToolStripDropDownButton tssddb_MissedMeeting;
		private System.Windows.Forms.ToolStripMenuItem tssm_Uncame;
		private System.Windows.Forms.ToolStripMenuItem tssm_Unpayed;
		private System.Windows.Forms.ToolStripMenuItem tsmi_SeekPatient;
		private System.Windows.Forms.ToolStripMenuItem tsmi_DeepSeek;
		private System.Windows.Forms.ToolStripStatusLabel tssl_Age;
		private System.Windows.Forms.ToolStripButton tsb_AddAge;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem tsmi_ManagePatient;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem tsm_ManagePatient;
		private System.Windows.Forms.ToolStripMenuItem tsMenu_Debt;
		private System.Windows.Forms.ToolStripButton tsb_Debt;
		private System.Windows.Forms.TabPage tab_Pics;
		private System.Windows.Forms.PictureBox pb_Picture;
		private System.Windows.Forms.TableLayoutPanel tlp_MenuRmq;
		private System.Windows.Forms.TextBox tb_Remarks;
		private System.Windows.Forms.Button btn_PicAdd;
		/// <summary>
		/// The members declared internal here (wait label, picture panel, image list, thumbnail
		/// list, tab control) can be reached from other types in the assembly. RefreshPics hands
		/// this form to SeekPics.
		/// </summary>
		internal System.Windows.Forms.Label lbl_WaitMessage;
		internal System.Windows.Forms.TableLayoutPanel tlp_GeneralPics;
		internal System.Windows.Forms.ImageList il_ThumbList;
		private System.Windows.Forms.OpenFileDialog ofd_PicturesSelection;
		private System.Windows.Forms.ToolStripProgressBar tspb_ProgressBar;
		internal System.Windows.Forms.ListView lv_Thumb;
		internal System.Windows.Forms.TabControl tc_General;
		private System.Windows.Forms.Button btn_PicModify;
		private System.Windows.Forms.Button btn_PicDel;
		private System.Windows.Forms.ToolStripMenuItem tsm_AddAge;
		private System.Windows.Forms.ToolStripMenuItem tsm_ManagePresc;
		private System.Windows.Forms.ToolStripButton tsb_ManagePresc;
		private System.Windows.Forms.ToolStripButton tsb_SendMail;
		private System.Windows.Forms.ToolStripSplitButton tssb_Macro;
		private System.Windows.Forms.ToolStripButton tssb_MacroSettings;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripMenuItem tsMenu_MacroSettings;
		private System.Windows.Forms.ToolStripMenuItem tsMenu_Macro;
		/// <summary>
		/// Card editor. Two MouseClick handlers are attached to it, and KeyUp drives the per-word
		/// colouring.
		/// </summary>
		private System.Windows.Forms.RichTextBox tb_FicheMed;
		private System.Windows.Forms.ToolStripButton tssl_highlight;
		private System.Windows.Forms.ToolStripSeparator tssp_Sep3;
		private System.Windows.Forms.ToolStripButton tssb_RefreshHighlight;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem tsMenu_RefreshHighlight;
		private System.Windows.Forms.ToolStripMenuItem tsMenu_ManageHighlight;
		private System.Windows.Forms.ToolStripStatusLabel tssl_Inserting;


		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only a real Dispose call, and not finalization, releases the designer components.
			// The base class then disposes the child controls.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		

		/// <summary>
		/// Designer-built layout. ms_Menu is kept hidden and outside the tool strip container, and
		/// the ts_Menu toolbar sits in the container's top panel. Several patient-related items
		/// start hidden or disabled and are turned on by SetFrameOnPatientSelection or
		/// UpdatePatientData.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fr_Main));
			this.ms_Menu = new System.Windows.Forms.MenuStrip();
			this.tsMenu_Fichier = new System.Windows.Forms.ToolStripMenuItem();
			this.tsMenu_Today = new System.Windows.Forms.ToolStripMenuItem();
			this.tsMenu_Debt = new System.Windows.Forms.ToolStripMenuItem();
			this.tss_Separator = new System.Windows.Forms.ToolStripSeparator();
			this.tsMenu_Recherche = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmi_DeepSearch = new System.Windows.Forms.ToolStripMenuItem();
			this.tss_File1 = new System.Windows.Forms.ToolStripSeparator();
			this.tsMenu_Save = new System.Windows.Forms.ToolStripMenuItem();
			this.tsMenu_SaveNQuit = new System.Windows.Forms.ToolStripMenuItem();
			this.tss_File2 = new System.Windows.Forms.ToolStripSeparator();
			this.tsMenu_Modification = new System.Windows.Forms.ToolStripMenuItem();
			this.tsMenu_Supprimer = new System.Windows.Forms.ToolStripMenuItem();
			this.tssFile_3 = new System.Windows.Forms.ToolStripSeparator();
			this.tsMenu_Previous = new System.Windows.Forms.ToolStripMenuItem();
			this.tsMenu_Quit = new System.Windows.Forms.ToolStripMenuItem();
			this.tsMenu_Format = new System.Windows.Forms.ToolStripMenuItem();
			this.tsMenu_AddDate = new System.Windows.Forms.ToolStripMenuItem();
			this.tsMenu_AddSeparator = new System.Windows.Forms.ToolStripMenuItem();
			this.tsm_AddAge = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.tsMenu_Macro = new System.Windows.Forms.ToolStripMenuItem();
			this.tsMenu_MacroSettings = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.tsMenu_RefreshHighlight = new System.Windows.Forms.ToolStripMenuItem();
			this.tsMenu_ManageHighlight = new System.Windows.Forms.ToolStripMenuItem();
			this.tsMenu_Manage = new System.Windows.Forms.ToolStripMenuItem();
			this.tsMenu_AddDoctor = new System.Windows.Forms.ToolStripMenuItem();
			this.tsMenu_AddHonoraire = new System.Windows.Forms.ToolStripMenuItem();
			this.tsMenu_AddReput = new System.Windows.Forms.ToolStripMenuItem();
			this.tsMenu_AddTypeDrug = new System.Windows.Forms.ToolStripMenuItem();
			this.tsMenu_AddDrug = new System.Windows.Forms.ToolStripMenuItem();
			this.tsMenu_AddPatient = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.tsm_ManagePresc = new System.Windows.Forms.ToolStripMenuItem();
			this.tsm_ManagePatient = new System.Windows.Forms.ToolStripMenuItem();
			this.tss_Manager1 = new System.Windows.Forms.ToolStripSeparator();
			this.tsMenu_ModDoctor = new System.Windows.Forms.ToolStripMenuItem();
			this.tsMenu_ModHonoraire = new System.Windows.Forms.ToolStripMenuItem();
			this.tsMenu_ModReput = new System.Windows.Forms.ToolStripMenuItem();
			this.tsMenu_ModTypeDrug = new System.Windows.Forms.ToolStripMenuItem();
			this.tsMenu_ModDrug = new System.Windows.Forms.ToolStripMenuItem();
			this.tsMenu_ModPatient = new System.Windows.Forms.ToolStripMenuItem();
			this.tss_Manager2 = new System.Windows.Forms.ToolStripSeparator();
			this.tsMenu_DelDoc = new System.Windows.Forms.ToolStripMenuItem();
			this.tsMenu_DelMutuelle = new System.Windows.Forms.ToolStripMenuItem();
			this.tsMenu_DelReput = new System.Windows.Forms.ToolStripMenuItem();
			this.tsMenu_DelTypeDrug = new System.Windows.Forms.ToolStripMenuItem();
			this.tsMenu_DelDrug = new System.Windows.Forms.ToolStripMenuItem();
			this.tsMenu_Aide = new System.Windows.Forms.ToolStripMenuItem();
			this.tsMenu_Options = new System.Windows.Forms.ToolStripMenuItem();
			this.tsMenu_About = new System.Windows.Forms.ToolStripMenuItem();
			this.tsMenu_Debug = new System.Windows.Forms.ToolStripMenuItem();
			this.tsMenu_SeekDoctor = new System.Windows.Forms.ToolStripMenuItem();
			this.tsMenu_Reputation = new System.Windows.Forms.ToolStripMenuItem();
			this.tsMenu_Honoraire = new System.Windows.Forms.ToolStripMenuItem();
			this.tss_Debug1 = new System.Windows.Forms.ToolStripSeparator();
			this.tsMenu_AddPic = new System.Windows.Forms.ToolStripMenuItem();
			this.tsMenu_ViewPic = new System.Windows.Forms.ToolStripMenuItem();
			this.tss_Debug2 = new System.Windows.Forms.ToolStripSeparator();
			this.tsMenu_NewPatientSeeker = new System.Windows.Forms.ToolStripMenuItem();
			this.tsMenu_NewDoctorSeeker = new System.Windows.Forms.ToolStripMenuItem();
			this.tss_Debug3 = new System.Windows.Forms.ToolStripSeparator();
			this.tsMenu_TypeMedicamentSeeker = new System.Windows.Forms.ToolStripMenuItem();
			this.tsMenu_MutuelleSeeker = new System.Windows.Forms.ToolStripMenuItem();
			this.tsMenu_ReputationSeeker = new System.Windows.Forms.ToolStripMenuItem();
			this.tsMenu_DrugSeeker = new System.Windows.Forms.ToolStripMenuItem();
			this.tss_Debug4 = new System.Windows.Forms.ToolStripSeparator();
			this.tsMenu_LongTextEditor = new System.Windows.Forms.ToolStripMenuItem();
			this.ss_Status = new System.Windows.Forms.StatusStrip();
			this.tspb_ProgressBar = new System.Windows.Forms.ToolStripProgressBar();
			this.tssl_HasRdv = new System.Windows.Forms.ToolStripStatusLabel();
			this.tssl_Name = new System.Windows.Forms.ToolStripStatusLabel();
			this.tssl_Age = new System.Windows.Forms.ToolStripStatusLabel();
			this.tssl_Updated = new System.Windows.Forms.ToolStripStatusLabel();
			this.tssl_Debt = new System.Windows.Forms.ToolStripStatusLabel();
			this.tssddb_MissedMeeting = new System.Windows.Forms.ToolStripDropDownButton();
			this.tssm_Unpayed = new System.Windows.Forms.ToolStripMenuItem();
			this.tssm_Uncame = new System.Windows.Forms.ToolStripMenuItem();
			this.tssl_Inserting = new System.Windows.Forms.ToolStripStatusLabel();
			this.tc_General = new System.Windows.Forms.TabControl();
			this.tab_FicheMed = new System.Windows.Forms.TabPage();
			this.tb_FicheMed = new System.Windows.Forms.RichTextBox();
			this.tab_Prescription = new System.Windows.Forms.TabPage();
			this.tlp_GeneralPresc = new System.Windows.Forms.TableLayoutPanel();
			this.dgv_Prescription = new System.Windows.Forms.DataGridView();
			this.cms_DgvMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.tsmi_ModifyPrescription = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmi_DelPrescription = new System.Windows.Forms.ToolStripMenuItem();
			this.btn_AddPrescription = new System.Windows.Forms.Button();
			this.tab_Pics = new System.Windows.Forms.TabPage();
			this.lbl_WaitMessage = new System.Windows.Forms.Label();
			this.tlp_GeneralPics = new System.Windows.Forms.TableLayoutPanel();
			this.pb_Picture = new System.Windows.Forms.PictureBox();
			this.tlp_MenuRmq = new System.Windows.Forms.TableLayoutPanel();
			this.tb_Remarks = new System.Windows.Forms.TextBox();
			this.btn_PicModify = new System.Windows.Forms.Button();
			this.btn_PicDel = new System.Windows.Forms.Button();
			this.btn_PicAdd = new System.Windows.Forms.Button();
			this.lv_Thumb = new System.Windows.Forms.ListView();
			this.il_ThumbList = new System.Windows.Forms.ImageList(this.components);
			this.tsc_Container = new System.Windows.Forms.ToolStripContainer();
			this.cms_MenuBar = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.tsMenu_SeekCancel = new System.Windows.Forms.ToolStripMenuItem();
			this.ts_Menu = new System.Windows.Forms.ToolStrip();
			this.tssb_Seek = new System.Windows.Forms.ToolStripSplitButton();
			this.tsmi_SeekPatient = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmi_DeepSeek = new System.Windows.Forms.ToolStripMenuItem();
			this.tsb_Save = new System.Windows.Forms.ToolStripButton();
			this.tsb_Cancel = new System.Windows.Forms.ToolStripButton();
			this.tsb_SaveNQuit = new System.Windows.Forms.ToolStripButton();
			this.tsb_Today = new System.Windows.Forms.ToolStripButton();
			this.tsb_Debt = new System.Windows.Forms.ToolStripButton();
			this.tss_Sep1 = new System.Windows.Forms.ToolStripSeparator();
			this.tsb_SendMail = new System.Windows.Forms.ToolStripButton();
			this.tsb_ManagePresc = new System.Windows.Forms.ToolStripButton();
			this.tsb_Doctor = new System.Windows.Forms.ToolStripSplitButton();
			this.tsmi_AddDoc = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmi_ModDoc = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmi_DelDoc = new System.Windows.Forms.ToolStripMenuItem();
			this.tsb_Patient = new System.Windows.Forms.ToolStripSplitButton();
			this.tsmi_AddPatient = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmi_ModPatient = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmi_ManagePatient = new System.Windows.Forms.ToolStripMenuItem();
			this.tsb_Reputation = new System.Windows.Forms.ToolStripSplitButton();
			this.tsmi_AddReput = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmi_ModReput = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmi_DelReput = new System.Windows.Forms.ToolStripMenuItem();
			this.tsb_TypeDrug = new System.Windows.Forms.ToolStripSplitButton();
			this.tsmi_AddDrugType = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmi_ModDrugType = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmi_DelDrugType = new System.Windows.Forms.ToolStripMenuItem();
			this.tsb_Drug = new System.Windows.Forms.ToolStripSplitButton();
			this.tsmi_AddDrug = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmi_ModDrug = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmi_DelDrug = new System.Windows.Forms.ToolStripMenuItem();
			this.tsb_Mutuelle = new System.Windows.Forms.ToolStripSplitButton();
			this.tsmi_AddMut = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmi_ModMut = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmi_DelMut = new System.Windows.Forms.ToolStripMenuItem();
			this.tss_Sep2 = new System.Windows.Forms.ToolStripSeparator();
			this.tsb_Separator = new System.Windows.Forms.ToolStripButton();
			this.tsb_Date = new System.Windows.Forms.ToolStripButton();
			this.tsb_AddAge = new System.Windows.Forms.ToolStripButton();
			this.tssb_Macro = new System.Windows.Forms.ToolStripSplitButton();
			this.tssp_Sep3 = new System.Windows.Forms.ToolStripSeparator();
			this.tssb_RefreshHighlight = new System.Windows.Forms.ToolStripButton();
			this.tssl_highlight = new System.Windows.Forms.ToolStripButton();
			this.tssb_MacroSettings = new System.Windows.Forms.ToolStripButton();
			this.ofd_PicturesSelection = new System.Windows.Forms.OpenFileDialog();
			this.ms_Menu.SuspendLayout();
			this.ss_Status.SuspendLayout();
			this.tc_General.SuspendLayout();
			this.tab_FicheMed.SuspendLayout();
			this.tab_Prescription.SuspendLayout();
			this.tlp_GeneralPresc.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgv_Prescription)).BeginInit();
			this.cms_DgvMenu.SuspendLayout();
			this.tab_Pics.SuspendLayout();
			this.tlp_GeneralPics.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pb_Picture)).BeginInit();
			this.tlp_MenuRmq.SuspendLayout();
			this.tsc_Container.ContentPanel.SuspendLayout();
			this.tsc_Container.TopToolStripPanel.SuspendLayout();
			this.tsc_Container.SuspendLayout();
			this.cms_MenuBar.SuspendLayout();
			this.ts_Menu.SuspendLayout();
			this.SuspendLayout();
			// 
			// ms_Menu
			// 
			this.ms_Menu.Dock = System.Windows.Forms.DockStyle.None;
			this.ms_Menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsMenu_Fichier,
            this.tsMenu_Format,
            this.tsMenu_Manage,
            this.tsMenu_Aide,
            this.tsMenu_Debug});
			this.ms_Menu.Location = new System.Drawing.Point(0, 32);
			this.ms_Menu.Name = "ms_Menu";
			this.ms_Menu.Size = new System.Drawing.Size(256, 24);
			this.ms_Menu.TabIndex = 0;
			this.ms_Menu.Text = "menuStrip1";
			this.ms_Menu.Visible = false;
			// 
			// tsMenu_Fichier
			// 
			this.tsMenu_Fichier.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsMenu_Today,
            this.tsMenu_Debt,
            this.tss_Separator,
            this.tsMenu_Recherche,
            this.tsmi_DeepSearch,
            this.tss_File1,
            this.tsMenu_Save,
            this.tsMenu_SaveNQuit,
            this.tss_File2,
            this.tsMenu_Modification,
            this.tsMenu_Supprimer,
            this.tssFile_3,
            this.tsMenu_Previous,
            this.tsMenu_Quit});
			this.tsMenu_Fichier.Name = "tsMenu_Fichier";
			this.tsMenu_Fichier.Size = new System.Drawing.Size(50, 20);
			this.tsMenu_Fichier.Text = "&Fichier";
			// 
			// tsMenu_Today
			// 
			this.tsMenu_Today.Name = "tsMenu_Today";
			this.tsMenu_Today.Size = new System.Drawing.Size(267, 22);
			this.tsMenu_Today.Text = "&Gérer les rendez-vous d\'aujourd\'hui...";
			this.tsMenu_Today.Visible = false;
			this.tsMenu_Today.Click += new System.EventHandler(this.MenuClick_ManageToday);
			// 
			// tsMenu_Debt
			// 
			this.tsMenu_Debt.Name = "tsMenu_Debt";
			this.tsMenu_Debt.Size = new System.Drawing.Size(267, 22);
			this.tsMenu_Debt.Text = "Gérer la &dette...";
			this.tsMenu_Debt.Visible = false;
			this.tsMenu_Debt.Click += new System.EventHandler(this.Click_Debt);
			// 
			// tss_Separator
			// 
			this.tss_Separator.Name = "tss_Separator";
			this.tss_Separator.Size = new System.Drawing.Size(264, 6);
			this.tss_Separator.Visible = false;
			// 
			// tsMenu_Recherche
			// 
			this.tsMenu_Recherche.Name = "tsMenu_Recherche";
			this.tsMenu_Recherche.Size = new System.Drawing.Size(267, 22);
			this.tsMenu_Recherche.Text = "&Recherche de patient...";
			this.tsMenu_Recherche.Click += new System.EventHandler(this.MenuClick_SeekPatient);
			// 
			// tsmi_DeepSearch
			// 
			this.tsmi_DeepSearch.Name = "tsmi_DeepSearch";
			this.tsmi_DeepSearch.Size = new System.Drawing.Size(267, 22);
			this.tsmi_DeepSearch.Text = "Recherche &approfondie...";
			this.tsmi_DeepSearch.Click += new System.EventHandler(this.MenuClick_DeepSeek);
			// 
			// tss_File1
			// 
			this.tss_File1.Name = "tss_File1";
			this.tss_File1.Size = new System.Drawing.Size(264, 6);
			// 
			// tsMenu_Save
			// 
			this.tsMenu_Save.Name = "tsMenu_Save";
			this.tsMenu_Save.Size = new System.Drawing.Size(267, 22);
			this.tsMenu_Save.Text = "E&nregistrer";
			this.tsMenu_Save.Click += new System.EventHandler(this.MenuClick_Save);
			// 
			// tsMenu_SaveNQuit
			// 
			this.tsMenu_SaveNQuit.Name = "tsMenu_SaveNQuit";
			this.tsMenu_SaveNQuit.Size = new System.Drawing.Size(267, 22);
			this.tsMenu_SaveNQuit.Text = "En&registrer et quitter";
			this.tsMenu_SaveNQuit.Click += new System.EventHandler(this.MenuClick_SaveNQuit);
			// 
			// tss_File2
			// 
			this.tss_File2.Name = "tss_File2";
			this.tss_File2.Size = new System.Drawing.Size(264, 6);
			// 
			// tsMenu_Modification
			// 
			this.tsMenu_Modification.Name = "tsMenu_Modification";
			this.tsMenu_Modification.Size = new System.Drawing.Size(267, 22);
			this.tsMenu_Modification.Text = "&Modifier ";
			this.tsMenu_Modification.Click += new System.EventHandler(this.MenuClick_PatMod);
			// 
			// tsMenu_Supprimer
			// 
			this.tsMenu_Supprimer.Name = "tsMenu_Supprimer";
			this.tsMenu_Supprimer.Size = new System.Drawing.Size(267, 22);
			this.tsMenu_Supprimer.Text = "&Supprimer";
			this.tsMenu_Supprimer.Click += new System.EventHandler(this.MenuClick_DelPatient);
			// 
			// tssFile_3
			// 
			this.tssFile_3.Name = "tssFile_3";
			this.tssFile_3.Size = new System.Drawing.Size(264, 6);
			// 
			// tsMenu_Previous
			// 
			this.tsMenu_Previous.Enabled = false;
			this.tsMenu_Previous.Name = "tsMenu_Previous";
			this.tsMenu_Previous.Size = new System.Drawing.Size(267, 22);
			this.tsMenu_Previous.Text = "&Annuler modification";
			this.tsMenu_Previous.Click += new System.EventHandler(this.MenuClick_Previous);
			// 
			// tsMenu_Quit
			// 
			this.tsMenu_Quit.Name = "tsMenu_Quit";
			this.tsMenu_Quit.Size = new System.Drawing.Size(267, 22);
			this.tsMenu_Quit.Text = "&Quitter";
			this.tsMenu_Quit.Click += new System.EventHandler(this.MenuClick_Quit);
			// 
			// tsMenu_Format
			// 
			this.tsMenu_Format.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsMenu_AddDate,
            this.tsMenu_AddSeparator,
            this.tsm_AddAge,
            this.toolStripSeparator4,
            this.tsMenu_Macro,
            this.tsMenu_MacroSettings,
            this.toolStripSeparator3,
            this.tsMenu_RefreshHighlight,
            this.tsMenu_ManageHighlight});
			this.tsMenu_Format.Name = "tsMenu_Format";
			this.tsMenu_Format.Size = new System.Drawing.Size(53, 20);
			this.tsMenu_Format.Text = "F&ormat";
			// 
			// tsMenu_AddDate
			// 
			this.tsMenu_AddDate.Name = "tsMenu_AddDate";
			this.tsMenu_AddDate.Size = new System.Drawing.Size(209, 22);
			this.tsMenu_AddDate.Text = "&Ajouter date";
			this.tsMenu_AddDate.Click += new System.EventHandler(this.MenuClick_AddDate);
			// 
			// tsMenu_AddSeparator
			// 
			this.tsMenu_AddSeparator.Name = "tsMenu_AddSeparator";
			this.tsMenu_AddSeparator.Size = new System.Drawing.Size(209, 22);
			this.tsMenu_AddSeparator.Text = "A&jouter un séparateur";
			this.tsMenu_AddSeparator.Click += new System.EventHandler(this.MenuClick_AddSeparator);
			// 
			// tsm_AddAge
			// 
			this.tsm_AddAge.Name = "tsm_AddAge";
			this.tsm_AddAge.Size = new System.Drawing.Size(209, 22);
			this.tsm_AddAge.Text = "Aj&outer l\'age du patient.";
			this.tsm_AddAge.Click += new System.EventHandler(this.MenuClick_AddAge);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(206, 6);
			// 
			// tsMenu_Macro
			// 
			this.tsMenu_Macro.Enabled = false;
			this.tsMenu_Macro.Name = "tsMenu_Macro";
			this.tsMenu_Macro.Size = new System.Drawing.Size(209, 22);
			this.tsMenu_Macro.Text = "Macros";
			// 
			// tsMenu_MacroSettings
			// 
			this.tsMenu_MacroSettings.Name = "tsMenu_MacroSettings";
			this.tsMenu_MacroSettings.Size = new System.Drawing.Size(209, 22);
			this.tsMenu_MacroSettings.Text = "Gestion des macros...";
			this.tsMenu_MacroSettings.Click += new System.EventHandler(this.MenuClick_ManageMacros);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(206, 6);
			// 
			// tsMenu_RefreshHighlight
			// 
			this.tsMenu_RefreshHighlight.Name = "tsMenu_RefreshHighlight";
			this.tsMenu_RefreshHighlight.Size = new System.Drawing.Size(209, 22);
			this.tsMenu_RefreshHighlight.Text = "Rafraîchir la coloration";
			this.tsMenu_RefreshHighlight.Click += new System.EventHandler(this.Click_RefreshHighlight);
			// 
			// tsMenu_ManageHighlight
			// 
			this.tsMenu_ManageHighlight.Name = "tsMenu_ManageHighlight";
			this.tsMenu_ManageHighlight.Size = new System.Drawing.Size(209, 22);
			this.tsMenu_ManageHighlight.Text = "Gestion de la coloration...";
			this.tsMenu_ManageHighlight.Click += new System.EventHandler(this.MenuClick_Highlighting);
			// 
			// tsMenu_Manage
			// 
			this.tsMenu_Manage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsMenu_AddDoctor,
            this.tsMenu_AddHonoraire,
            this.tsMenu_AddReput,
            this.tsMenu_AddTypeDrug,
            this.tsMenu_AddDrug,
            this.tsMenu_AddPatient,
            this.toolStripSeparator2,
            this.tsm_ManagePresc,
            this.tsm_ManagePatient,
            this.tss_Manager1,
            this.tsMenu_ModDoctor,
            this.tsMenu_ModHonoraire,
            this.tsMenu_ModReput,
            this.tsMenu_ModTypeDrug,
            this.tsMenu_ModDrug,
            this.tsMenu_ModPatient,
            this.tss_Manager2,
            this.tsMenu_DelDoc,
            this.tsMenu_DelMutuelle,
            this.tsMenu_DelReput,
            this.tsMenu_DelTypeDrug,
            this.tsMenu_DelDrug});
			this.tsMenu_Manage.Name = "tsMenu_Manage";
			this.tsMenu_Manage.Size = new System.Drawing.Size(55, 20);
			this.tsMenu_Manage.Text = "&Gestion";
			// 
			// tsMenu_AddDoctor
			// 
			this.tsMenu_AddDoctor.Name = "tsMenu_AddDoctor";
			this.tsMenu_AddDoctor.Size = new System.Drawing.Size(278, 22);
			this.tsMenu_AddDoctor.Text = "&Ajout d\'un médecin...";
			this.tsMenu_AddDoctor.Click += new System.EventHandler(this.MenuClick_AddDoctor);
			// 
			// tsMenu_AddHonoraire
			// 
			this.tsMenu_AddHonoraire.Name = "tsMenu_AddHonoraire";
			this.tsMenu_AddHonoraire.Size = new System.Drawing.Size(278, 22);
			this.tsMenu_AddHonoraire.Text = "A&jout d\'une mutuelle...";
			this.tsMenu_AddHonoraire.Click += new System.EventHandler(this.MenuClick_AddMutuelle);
			// 
			// tsMenu_AddReput
			// 
			this.tsMenu_AddReput.Name = "tsMenu_AddReput";
			this.tsMenu_AddReput.Size = new System.Drawing.Size(278, 22);
			this.tsMenu_AddReput.Text = "Aj&out d\'une réputation...";
			this.tsMenu_AddReput.Click += new System.EventHandler(this.MenuClick_AddReput);
			// 
			// tsMenu_AddTypeDrug
			// 
			this.tsMenu_AddTypeDrug.Name = "tsMenu_AddTypeDrug";
			this.tsMenu_AddTypeDrug.Size = new System.Drawing.Size(278, 22);
			this.tsMenu_AddTypeDrug.Text = "Ajo&ut d\'un type de médicament...";
			this.tsMenu_AddTypeDrug.Click += new System.EventHandler(this.MenuClick_AddDrugType);
			// 
			// tsMenu_AddDrug
			// 
			this.tsMenu_AddDrug.Name = "tsMenu_AddDrug";
			this.tsMenu_AddDrug.Size = new System.Drawing.Size(278, 22);
			this.tsMenu_AddDrug.Text = "Ajou&t  d\'un médicament...";
			this.tsMenu_AddDrug.Click += new System.EventHandler(this.MenuClick_AddDrug);
			// 
			// tsMenu_AddPatient
			// 
			this.tsMenu_AddPatient.Name = "tsMenu_AddPatient";
			this.tsMenu_AddPatient.Size = new System.Drawing.Size(278, 22);
			this.tsMenu_AddPatient.Text = "Ajout d\'un pati&ent...";
			this.tsMenu_AddPatient.Click += new System.EventHandler(this.MenuClick_AddPatient);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(275, 6);
			// 
			// tsm_ManagePresc
			// 
			this.tsm_ManagePresc.Enabled = false;
			this.tsm_ManagePresc.Name = "tsm_ManagePresc";
			this.tsm_ManagePresc.Size = new System.Drawing.Size(278, 22);
			this.tsm_ManagePresc.Text = "Gérer les &prescriptions...";
			this.tsm_ManagePresc.Click += new System.EventHandler(this.MenuClick_ManagePrescriptions);
			// 
			// tsm_ManagePatient
			// 
			this.tsm_ManagePatient.Name = "tsm_ManagePatient";
			this.tsm_ManagePatient.Size = new System.Drawing.Size(278, 22);
			this.tsm_ManagePatient.Text = "&Gérer les patients incomplets...";
			this.tsm_ManagePatient.Click += new System.EventHandler(this.MenuClick_ManagePatients);
			// 
			// tss_Manager1
			// 
			this.tss_Manager1.Name = "tss_Manager1";
			this.tss_Manager1.Size = new System.Drawing.Size(275, 6);
			// 
			// tsMenu_ModDoctor
			// 
			this.tsMenu_ModDoctor.Name = "tsMenu_ModDoctor";
			this.tsMenu_ModDoctor.Size = new System.Drawing.Size(278, 22);
			this.tsMenu_ModDoctor.Text = "&Modification d\'un médecin...";
			this.tsMenu_ModDoctor.Click += new System.EventHandler(this.MenuClick_ModDoctor);
			// 
			// tsMenu_ModHonoraire
			// 
			this.tsMenu_ModHonoraire.Name = "tsMenu_ModHonoraire";
			this.tsMenu_ModHonoraire.Size = new System.Drawing.Size(278, 22);
			this.tsMenu_ModHonoraire.Text = "Mo&dification d\'une mutuelle...";
			this.tsMenu_ModHonoraire.Click += new System.EventHandler(this.MenuClick_ModMutuelle);
			// 
			// tsMenu_ModReput
			// 
			this.tsMenu_ModReput.Name = "tsMenu_ModReput";
			this.tsMenu_ModReput.Size = new System.Drawing.Size(278, 22);
			this.tsMenu_ModReput.Text = "Mod&ification d\'une réputation...";
			this.tsMenu_ModReput.Click += new System.EventHandler(this.MenuClick_ModReput);
			// 
			// tsMenu_ModTypeDrug
			// 
			this.tsMenu_ModTypeDrug.Name = "tsMenu_ModTypeDrug";
			this.tsMenu_ModTypeDrug.Size = new System.Drawing.Size(278, 22);
			this.tsMenu_ModTypeDrug.Text = "Modi&fication d\'un type de médicament...";
			this.tsMenu_ModTypeDrug.Click += new System.EventHandler(this.MenuClick_ModDrugType);
			// 
			// tsMenu_ModDrug
			// 
			this.tsMenu_ModDrug.Name = "tsMenu_ModDrug";
			this.tsMenu_ModDrug.Size = new System.Drawing.Size(278, 22);
			this.tsMenu_ModDrug.Text = "Modifi&cation d\'un médicament...";
			this.tsMenu_ModDrug.Click += new System.EventHandler(this.MenuClick_ModDrug);
			// 
			// tsMenu_ModPatient
			// 
			this.tsMenu_ModPatient.Name = "tsMenu_ModPatient";
			this.tsMenu_ModPatient.Size = new System.Drawing.Size(278, 22);
			this.tsMenu_ModPatient.Text = "Modifica&tion d\'un patient...";
			this.tsMenu_ModPatient.Click += new System.EventHandler(this.MenuClick_ModAPatient);
			// 
			// tss_Manager2
			// 
			this.tss_Manager2.Name = "tss_Manager2";
			this.tss_Manager2.Size = new System.Drawing.Size(275, 6);
			// 
			// tsMenu_DelDoc
			// 
			this.tsMenu_DelDoc.Name = "tsMenu_DelDoc";
			this.tsMenu_DelDoc.Size = new System.Drawing.Size(278, 22);
			this.tsMenu_DelDoc.Text = "&Suppression d\'un médecin...";
			this.tsMenu_DelDoc.Click += new System.EventHandler(this.MenuClick_DelDoc);
			// 
			// tsMenu_DelMutuelle
			// 
			this.tsMenu_DelMutuelle.Name = "tsMenu_DelMutuelle";
			this.tsMenu_DelMutuelle.Size = new System.Drawing.Size(278, 22);
			this.tsMenu_DelMutuelle.Text = "Su&ppression d\'une mutuelle...";
			this.tsMenu_DelMutuelle.Click += new System.EventHandler(this.MenuClick_DelMutuelle);
			// 
			// tsMenu_DelReput
			// 
			this.tsMenu_DelReput.Name = "tsMenu_DelReput";
			this.tsMenu_DelReput.Size = new System.Drawing.Size(278, 22);
			this.tsMenu_DelReput.Text = "Suppre&ssion d\'une réputation...";
			this.tsMenu_DelReput.Click += new System.EventHandler(this.MenuClick_DelReput);
			// 
			// tsMenu_DelTypeDrug
			// 
			this.tsMenu_DelTypeDrug.Name = "tsMenu_DelTypeDrug";
			this.tsMenu_DelTypeDrug.Size = new System.Drawing.Size(278, 22);
			this.tsMenu_DelTypeDrug.Text = "Suppression d\'un t&ype de médicament...";
			this.tsMenu_DelTypeDrug.Click += new System.EventHandler(this.MenuClick_DelDrugType);
			// 
			// tsMenu_DelDrug
			// 
			this.tsMenu_DelDrug.Name = "tsMenu_DelDrug";
			this.tsMenu_DelDrug.Size = new System.Drawing.Size(278, 22);
			this.tsMenu_DelDrug.Text = "Suppression d\'un médicame&nt...";
			this.tsMenu_DelDrug.Click += new System.EventHandler(this.MenuClick_DelDrug);
			// 
			// tsMenu_Aide
			// 
			this.tsMenu_Aide.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsMenu_Options,
            this.tsMenu_About});
			this.tsMenu_Aide.Name = "tsMenu_Aide";
			this.tsMenu_Aide.Size = new System.Drawing.Size(40, 20);
			this.tsMenu_Aide.Text = "&Aide";
			// 
			// tsMenu_Options
			// 
			this.tsMenu_Options.Name = "tsMenu_Options";
			this.tsMenu_Options.Size = new System.Drawing.Size(140, 22);
			this.tsMenu_Options.Text = "Options...";
			this.tsMenu_Options.Click += new System.EventHandler(this.MenuClick_Options);
			// 
			// tsMenu_About
			// 
			this.tsMenu_About.Name = "tsMenu_About";
			this.tsMenu_About.Size = new System.Drawing.Size(140, 22);
			this.tsMenu_About.Text = "A propos...";
			this.tsMenu_About.Click += new System.EventHandler(this.MenuClick_APropos);
			// 
			// tsMenu_Debug
			// 
			this.tsMenu_Debug.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsMenu_SeekDoctor,
            this.tsMenu_Reputation,
            this.tsMenu_Honoraire,
            this.tss_Debug1,
            this.tsMenu_AddPic,
            this.tsMenu_ViewPic,
            this.tss_Debug2,
            this.tsMenu_NewPatientSeeker,
            this.tsMenu_NewDoctorSeeker,
            this.tss_Debug3,
            this.tsMenu_TypeMedicamentSeeker,
            this.tsMenu_MutuelleSeeker,
            this.tsMenu_ReputationSeeker,
            this.tsMenu_DrugSeeker,
            this.tss_Debug4,
            this.tsMenu_LongTextEditor});
			this.tsMenu_Debug.Name = "tsMenu_Debug";
			this.tsMenu_Debug.Size = new System.Drawing.Size(50, 20);
			this.tsMenu_Debug.Text = "&Debug";
			this.tsMenu_Debug.Visible = false;
			// 
			// tsMenu_SeekDoctor
			// 
			this.tsMenu_SeekDoctor.Name = "tsMenu_SeekDoctor";
			this.tsMenu_SeekDoctor.Size = new System.Drawing.Size(223, 22);
			this.tsMenu_SeekDoctor.Text = "&Recherche Medecin...";
			this.tsMenu_SeekDoctor.Click += new System.EventHandler(this.MenuClick_DoctorSeeking);
			// 
			// tsMenu_Reputation
			// 
			this.tsMenu_Reputation.Name = "tsMenu_Reputation";
			this.tsMenu_Reputation.Size = new System.Drawing.Size(223, 22);
			this.tsMenu_Reputation.Text = "R&eputations...";
			this.tsMenu_Reputation.Click += new System.EventHandler(this.MenuClick_Reputation);
			// 
			// tsMenu_Honoraire
			// 
			this.tsMenu_Honoraire.Name = "tsMenu_Honoraire";
			this.tsMenu_Honoraire.Size = new System.Drawing.Size(223, 22);
			this.tsMenu_Honoraire.Text = "&Honoraires...";
			this.tsMenu_Honoraire.Click += new System.EventHandler(this.MenuClick_Honoraire);
			// 
			// tss_Debug1
			// 
			this.tss_Debug1.Name = "tss_Debug1";
			this.tss_Debug1.Size = new System.Drawing.Size(220, 6);
			// 
			// tsMenu_AddPic
			// 
			this.tsMenu_AddPic.Name = "tsMenu_AddPic";
			this.tsMenu_AddPic.Size = new System.Drawing.Size(223, 22);
			this.tsMenu_AddPic.Text = "&Ajout Photo...";
			this.tsMenu_AddPic.Click += new System.EventHandler(this.MenuClick_Photos);
			// 
			// tsMenu_ViewPic
			// 
			this.tsMenu_ViewPic.Name = "tsMenu_ViewPic";
			this.tsMenu_ViewPic.Size = new System.Drawing.Size(223, 22);
			this.tsMenu_ViewPic.Text = "&Vision Photo...";
			this.tsMenu_ViewPic.Click += new System.EventHandler(this.MenuClick_ViewPicture);
			// 
			// tss_Debug2
			// 
			this.tss_Debug2.Name = "tss_Debug2";
			this.tss_Debug2.Size = new System.Drawing.Size(220, 6);
			// 
			// tsMenu_NewPatientSeeker
			// 
			this.tsMenu_NewPatientSeeker.Name = "tsMenu_NewPatientSeeker";
			this.tsMenu_NewPatientSeeker.Size = new System.Drawing.Size(223, 22);
			this.tsMenu_NewPatientSeeker.Text = "New &PatientSeeker...";
			this.tsMenu_NewPatientSeeker.Click += new System.EventHandler(this.MenuClick_NewPatientSeeker);
			// 
			// tsMenu_NewDoctorSeeker
			// 
			this.tsMenu_NewDoctorSeeker.Name = "tsMenu_NewDoctorSeeker";
			this.tsMenu_NewDoctorSeeker.Size = new System.Drawing.Size(223, 22);
			this.tsMenu_NewDoctorSeeker.Text = "New &DoctorSeeker...";
			this.tsMenu_NewDoctorSeeker.Click += new System.EventHandler(this.MenuClick_NewDoctorSeeker);
			// 
			// tss_Debug3
			// 
			this.tss_Debug3.Name = "tss_Debug3";
			this.tss_Debug3.Size = new System.Drawing.Size(220, 6);
			// 
			// tsMenu_TypeMedicamentSeeker
			// 
			this.tsMenu_TypeMedicamentSeeker.Name = "tsMenu_TypeMedicamentSeeker";
			this.tsMenu_TypeMedicamentSeeker.Size = new System.Drawing.Size(223, 22);
			this.tsMenu_TypeMedicamentSeeker.Text = "New &TypeMedicamentSeeker";
			this.tsMenu_TypeMedicamentSeeker.Click += new System.EventHandler(this.MenuClick_NewTypeDrugSeeker);
			// 
			// tsMenu_MutuelleSeeker
			// 
			this.tsMenu_MutuelleSeeker.Name = "tsMenu_MutuelleSeeker";
			this.tsMenu_MutuelleSeeker.Size = new System.Drawing.Size(223, 22);
			this.tsMenu_MutuelleSeeker.Text = "New &MutuelleSeeker";
			this.tsMenu_MutuelleSeeker.Click += new System.EventHandler(this.MenuClick_NewMutuelle);
			// 
			// tsMenu_ReputationSeeker
			// 
			this.tsMenu_ReputationSeeker.Name = "tsMenu_ReputationSeeker";
			this.tsMenu_ReputationSeeker.Size = new System.Drawing.Size(223, 22);
			this.tsMenu_ReputationSeeker.Text = "New Re&putationSeeker";
			this.tsMenu_ReputationSeeker.Click += new System.EventHandler(this.MenuClick_NewReputation);
			// 
			// tsMenu_DrugSeeker
			// 
			this.tsMenu_DrugSeeker.Name = "tsMenu_DrugSeeker";
			this.tsMenu_DrugSeeker.Size = new System.Drawing.Size(223, 22);
			this.tsMenu_DrugSeeker.Text = "New &DrugSeeker...";
			this.tsMenu_DrugSeeker.Click += new System.EventHandler(this.MenuClick_SeekDrugs);
			// 
			// tss_Debug4
			// 
			this.tss_Debug4.Name = "tss_Debug4";
			this.tss_Debug4.Size = new System.Drawing.Size(220, 6);
			// 
			// tsMenu_LongTextEditor
			// 
			this.tsMenu_LongTextEditor.Name = "tsMenu_LongTextEditor";
			this.tsMenu_LongTextEditor.Size = new System.Drawing.Size(223, 22);
			this.tsMenu_LongTextEditor.Text = "LongTextEditor...";
			this.tsMenu_LongTextEditor.Click += new System.EventHandler(this.MenuClick_LongTextEditor_Click);
			// 
			// ss_Status
			// 
			this.ss_Status.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tspb_ProgressBar,
            this.tssl_HasRdv,
            this.tssl_Name,
            this.tssl_Age,
            this.tssl_Updated,
            this.tssl_Debt,
            this.tssddb_MissedMeeting,
            this.tssl_Inserting});
			this.ss_Status.Location = new System.Drawing.Point(0, 599);
			this.ss_Status.Name = "ss_Status";
			this.ss_Status.Size = new System.Drawing.Size(867, 22);
			this.ss_Status.TabIndex = 1;
			this.ss_Status.Text = "Status";
			// 
			// tspb_ProgressBar
			// 
			this.tspb_ProgressBar.Name = "tspb_ProgressBar";
			this.tspb_ProgressBar.Size = new System.Drawing.Size(100, 16);
			this.tspb_ProgressBar.Visible = false;
			// 
			// tssl_HasRdv
			// 
			this.tssl_HasRdv.Name = "tssl_HasRdv";
			this.tssl_HasRdv.Size = new System.Drawing.Size(47, 17);
			this.tssl_HasRdv.Text = "Has Rdv";
			this.tssl_HasRdv.Click += new System.EventHandler(this.MenuClick_ManageToday);
			// 
			// tssl_Name
			// 
			this.tssl_Name.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
			this.tssl_Name.Name = "tssl_Name";
			this.tssl_Name.Size = new System.Drawing.Size(84, 17);
			this.tssl_Name.Text = "Session fermée";
			this.tssl_Name.Click += new System.EventHandler(this.Click_StatusName);
			// 
			// tssl_Age
			// 
			this.tssl_Age.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
			this.tssl_Age.Name = "tssl_Age";
			this.tssl_Age.Size = new System.Drawing.Size(30, 17);
			this.tssl_Age.Text = "Age";
			// 
			// tssl_Updated
			// 
			this.tssl_Updated.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
			this.tssl_Updated.Name = "tssl_Updated";
			this.tssl_Updated.Size = new System.Drawing.Size(71, 17);
			this.tssl_Updated.Text = "DernièreMàJ";
			// 
			// tssl_Debt
			// 
			this.tssl_Debt.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
			this.tssl_Debt.Name = "tssl_Debt";
			this.tssl_Debt.Size = new System.Drawing.Size(34, 17);
			this.tssl_Debt.Text = "Debt";
			this.tssl_Debt.Click += new System.EventHandler(this.Click_Debt);
			// 
			// tssddb_MissedMeeting
			// 
			this.tssddb_MissedMeeting.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tssddb_MissedMeeting.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tssm_Unpayed,
            this.tssm_Uncame});
			this.tssddb_MissedMeeting.Image = ((System.Drawing.Image)(resources.GetObject("tssddb_MissedMeeting.Image")));
			this.tssddb_MissedMeeting.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tssddb_MissedMeeting.Name = "tssddb_MissedMeeting";
			this.tssddb_MissedMeeting.Size = new System.Drawing.Size(52, 20);
			this.tssddb_MissedMeeting.Text = "Missed";
			// 
			// tssm_Unpayed
			// 
			this.tssm_Unpayed.Name = "tssm_Unpayed";
			this.tssm_Unpayed.Size = new System.Drawing.Size(223, 22);
			this.tssm_Unpayed.Text = "Rendez-vous non p&ayés...";
			this.tssm_Unpayed.Click += new System.EventHandler(this.Click_MeetingManage);
			// 
			// tssm_Uncame
			// 
			this.tssm_Uncame.Name = "tssm_Uncame";
			this.tssm_Uncame.Size = new System.Drawing.Size(223, 22);
			this.tssm_Uncame.Text = "Rendez-vous  non &prestés...";
			this.tssm_Uncame.Click += new System.EventHandler(this.Click_MeetingManage);
			// 
			// tssl_Inserting
			// 
			this.tssl_Inserting.Name = "tssl_Inserting";
			this.tssl_Inserting.Size = new System.Drawing.Size(0, 17);
			// 
			// tc_General
			// 
			this.tc_General.Controls.Add(this.tab_FicheMed);
			this.tc_General.Controls.Add(this.tab_Prescription);
			this.tc_General.Controls.Add(this.tab_Pics);
			this.tc_General.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tc_General.Location = new System.Drawing.Point(0, 0);
			this.tc_General.Name = "tc_General";
			this.tc_General.SelectedIndex = 0;
			this.tc_General.Size = new System.Drawing.Size(867, 564);
			this.tc_General.TabIndex = 2;
			// 
			// tab_FicheMed
			// 
			this.tab_FicheMed.Controls.Add(this.tb_FicheMed);
			this.tab_FicheMed.Location = new System.Drawing.Point(4, 22);
			this.tab_FicheMed.Name = "tab_FicheMed";
			this.tab_FicheMed.Padding = new System.Windows.Forms.Padding(3);
			this.tab_FicheMed.Size = new System.Drawing.Size(859, 538);
			this.tab_FicheMed.TabIndex = 0;
			this.tab_FicheMed.Text = "Fiche Médicale";
			this.tab_FicheMed.UseVisualStyleBackColor = true;
			// 
			// tb_FicheMed
			// 
			this.tb_FicheMed.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tb_FicheMed.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tb_FicheMed.Location = new System.Drawing.Point(3, 3);
			this.tb_FicheMed.Name = "tb_FicheMed";
			this.tb_FicheMed.Size = new System.Drawing.Size(853, 532);
			this.tb_FicheMed.TabIndex = 1;
			this.tb_FicheMed.Text = "";
			this.tb_FicheMed.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tb_FicheMed_MouseClick_1);
			this.tb_FicheMed.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tb_FicheMed_MouseClick);
			this.tb_FicheMed.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tb_FicheMed_KeyUp);
			this.tb_FicheMed.TextChanged += new System.EventHandler(this.Event_TextChanged);
			// 
			// tab_Prescription
			// 
			this.tab_Prescription.Controls.Add(this.tlp_GeneralPresc);
			this.tab_Prescription.Location = new System.Drawing.Point(4, 22);
			this.tab_Prescription.Name = "tab_Prescription";
			this.tab_Prescription.Padding = new System.Windows.Forms.Padding(3);
			this.tab_Prescription.Size = new System.Drawing.Size(859, 538);
			this.tab_Prescription.TabIndex = 2;
			this.tab_Prescription.Text = "Historique de prescriptions";
			this.tab_Prescription.UseVisualStyleBackColor = true;
			this.tab_Prescription.Enter += new System.EventHandler(this.Event_EnterTab_Prescription);
			// 
			// tlp_GeneralPresc
			// 
			this.tlp_GeneralPresc.ColumnCount = 1;
			this.tlp_GeneralPresc.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlp_GeneralPresc.Controls.Add(this.dgv_Prescription, 0, 0);
			this.tlp_GeneralPresc.Controls.Add(this.btn_AddPrescription, 0, 1);
			this.tlp_GeneralPresc.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlp_GeneralPresc.Location = new System.Drawing.Point(3, 3);
			this.tlp_GeneralPresc.Name = "tlp_GeneralPresc";
			this.tlp_GeneralPresc.RowCount = 2;
			this.tlp_GeneralPresc.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlp_GeneralPresc.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
			this.tlp_GeneralPresc.Size = new System.Drawing.Size(853, 532);
			this.tlp_GeneralPresc.TabIndex = 0;
			// 
			// dgv_Prescription
			// 
			this.dgv_Prescription.AllowUserToAddRows = false;
			this.dgv_Prescription.AllowUserToDeleteRows = false;
			this.dgv_Prescription.AllowUserToResizeRows = false;
			this.dgv_Prescription.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dgv_Prescription.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgv_Prescription.ContextMenuStrip = this.cms_DgvMenu;
			this.dgv_Prescription.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgv_Prescription.Location = new System.Drawing.Point(3, 3);
			this.dgv_Prescription.MultiSelect = false;
			this.dgv_Prescription.Name = "dgv_Prescription";
			this.dgv_Prescription.ReadOnly = true;
			this.dgv_Prescription.RowHeadersVisible = false;
			this.dgv_Prescription.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgv_Prescription.Size = new System.Drawing.Size(847, 492);
			this.dgv_Prescription.TabIndex = 1;
			this.dgv_Prescription.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_MouseDown_DataGridView);
			// 
			// cms_DgvMenu
			// 
			this.cms_DgvMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_ModifyPrescription,
            this.tsmi_DelPrescription});
			this.cms_DgvMenu.Name = "cms_DgvMenu";
			this.cms_DgvMenu.Size = new System.Drawing.Size(225, 48);
			this.cms_DgvMenu.Opening += new System.ComponentModel.CancelEventHandler(this.MenuClick_ContextMenu_Opening);
			// 
			// tsmi_ModifyPrescription
			// 
			this.tsmi_ModifyPrescription.Name = "tsmi_ModifyPrescription";
			this.tsmi_ModifyPrescription.Size = new System.Drawing.Size(224, 22);
			this.tsmi_ModifyPrescription.Text = "&Modifier cette prescription...";
			this.tsmi_ModifyPrescription.Click += new System.EventHandler(this.MenuClick_ModifyPrescription);
			// 
			// tsmi_DelPrescription
			// 
			this.tsmi_DelPrescription.Name = "tsmi_DelPrescription";
			this.tsmi_DelPrescription.Size = new System.Drawing.Size(224, 22);
			this.tsmi_DelPrescription.Text = "&Supprimer cette prescription.";
			this.tsmi_DelPrescription.Click += new System.EventHandler(this.MenuClick_DeletePrescription);
			// 
			// btn_AddPrescription
			// 
			this.btn_AddPrescription.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btn_AddPrescription.Location = new System.Drawing.Point(3, 501);
			this.btn_AddPrescription.Name = "btn_AddPrescription";
			this.btn_AddPrescription.Size = new System.Drawing.Size(847, 28);
			this.btn_AddPrescription.TabIndex = 2;
			this.btn_AddPrescription.Text = "Ajouter une prescription";
			this.btn_AddPrescription.UseVisualStyleBackColor = true;
			this.btn_AddPrescription.Click += new System.EventHandler(this.Click_AddPrescription);
			// 
			// tab_Pics
			// 
			this.tab_Pics.Controls.Add(this.lbl_WaitMessage);
			this.tab_Pics.Controls.Add(this.tlp_GeneralPics);
			this.tab_Pics.Location = new System.Drawing.Point(4, 22);
			this.tab_Pics.Name = "tab_Pics";
			this.tab_Pics.Padding = new System.Windows.Forms.Padding(3);
			this.tab_Pics.Size = new System.Drawing.Size(859, 538);
			this.tab_Pics.TabIndex = 3;
			this.tab_Pics.Text = "Photos";
			this.tab_Pics.UseVisualStyleBackColor = true;
			// 
			// lbl_WaitMessage
			// 
			this.lbl_WaitMessage.Location = new System.Drawing.Point(163, 254);
			this.lbl_WaitMessage.Name = "lbl_WaitMessage";
			this.lbl_WaitMessage.Size = new System.Drawing.Size(110, 13);
			this.lbl_WaitMessage.TabIndex = 4;
			this.lbl_WaitMessage.Text = "Traitement en cours...";
			this.lbl_WaitMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// tlp_GeneralPics
			// 
			this.tlp_GeneralPics.ColumnCount = 2;
			this.tlp_GeneralPics.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 164F));
			this.tlp_GeneralPics.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlp_GeneralPics.Controls.Add(this.pb_Picture, 1, 0);
			this.tlp_GeneralPics.Controls.Add(this.tlp_MenuRmq, 1, 1);
			this.tlp_GeneralPics.Controls.Add(this.lv_Thumb, 0, 0);
			this.tlp_GeneralPics.Location = new System.Drawing.Point(8, 6);
			this.tlp_GeneralPics.Name = "tlp_GeneralPics";
			this.tlp_GeneralPics.RowCount = 2;
			this.tlp_GeneralPics.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlp_GeneralPics.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 92F));
			this.tlp_GeneralPics.Size = new System.Drawing.Size(618, 362);
			this.tlp_GeneralPics.TabIndex = 3;
			// 
			// pb_Picture
			// 
			this.pb_Picture.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pb_Picture.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pb_Picture.Location = new System.Drawing.Point(167, 3);
			this.pb_Picture.Name = "pb_Picture";
			this.pb_Picture.Size = new System.Drawing.Size(448, 264);
			this.pb_Picture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pb_Picture.TabIndex = 1;
			this.pb_Picture.TabStop = false;
			this.pb_Picture.DoubleClick += new System.EventHandler(this.DoubleClick_PictureBox);
			// 
			// tlp_MenuRmq
			// 
			this.tlp_MenuRmq.ColumnCount = 3;
			this.tlp_MenuRmq.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlp_MenuRmq.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
			this.tlp_MenuRmq.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
			this.tlp_MenuRmq.Controls.Add(this.tb_Remarks, 0, 0);
			this.tlp_MenuRmq.Controls.Add(this.btn_PicModify, 1, 0);
			this.tlp_MenuRmq.Controls.Add(this.btn_PicDel, 1, 1);
			this.tlp_MenuRmq.Controls.Add(this.btn_PicAdd, 2, 0);
			this.tlp_MenuRmq.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlp_MenuRmq.Location = new System.Drawing.Point(164, 270);
			this.tlp_MenuRmq.Margin = new System.Windows.Forms.Padding(0);
			this.tlp_MenuRmq.Name = "tlp_MenuRmq";
			this.tlp_MenuRmq.RowCount = 2;
			this.tlp_MenuRmq.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tlp_MenuRmq.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tlp_MenuRmq.Size = new System.Drawing.Size(454, 92);
			this.tlp_MenuRmq.TabIndex = 2;
			// 
			// tb_Remarks
			// 
			this.tb_Remarks.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tb_Remarks.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tb_Remarks.Location = new System.Drawing.Point(3, 3);
			this.tb_Remarks.Multiline = true;
			this.tb_Remarks.Name = "tb_Remarks";
			this.tb_Remarks.ReadOnly = true;
			this.tlp_MenuRmq.SetRowSpan(this.tb_Remarks, 2);
			this.tb_Remarks.Size = new System.Drawing.Size(248, 86);
			this.tb_Remarks.TabIndex = 3;
			// 
			// btn_PicModify
			// 
			this.btn_PicModify.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btn_PicModify.Enabled = false;
			this.btn_PicModify.Location = new System.Drawing.Point(257, 3);
			this.btn_PicModify.Name = "btn_PicModify";
			this.btn_PicModify.Size = new System.Drawing.Size(94, 40);
			this.btn_PicModify.TabIndex = 4;
			this.btn_PicModify.Text = "Activer Modifier";
			this.btn_PicModify.UseVisualStyleBackColor = true;
			this.btn_PicModify.Click += new System.EventHandler(this.Click_PicModify);
			// 
			// btn_PicDel
			// 
			this.btn_PicDel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btn_PicDel.Enabled = false;
			this.btn_PicDel.Location = new System.Drawing.Point(257, 49);
			this.btn_PicDel.Name = "btn_PicDel";
			this.btn_PicDel.Size = new System.Drawing.Size(94, 40);
			this.btn_PicDel.TabIndex = 5;
			this.btn_PicDel.Text = "Supprimer";
			this.btn_PicDel.UseVisualStyleBackColor = true;
			this.btn_PicDel.Click += new System.EventHandler(this.Click_PicDel);
			// 
			// btn_PicAdd
			// 
			this.btn_PicAdd.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btn_PicAdd.Location = new System.Drawing.Point(357, 3);
			this.btn_PicAdd.Name = "btn_PicAdd";
			this.btn_PicAdd.Size = new System.Drawing.Size(94, 40);
			this.btn_PicAdd.TabIndex = 6;
			this.btn_PicAdd.Text = "Ajouter des photos";
			this.btn_PicAdd.UseVisualStyleBackColor = true;
			this.btn_PicAdd.Click += new System.EventHandler(this.Click_PicAdd);
			// 
			// lv_Thumb
			// 
			this.lv_Thumb.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lv_Thumb.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lv_Thumb.FullRowSelect = true;
			this.lv_Thumb.LabelWrap = false;
			this.lv_Thumb.LargeImageList = this.il_ThumbList;
			this.lv_Thumb.Location = new System.Drawing.Point(3, 3);
			this.lv_Thumb.MultiSelect = false;
			this.lv_Thumb.Name = "lv_Thumb";
			this.tlp_GeneralPics.SetRowSpan(this.lv_Thumb, 2);
			this.lv_Thumb.ShowGroups = false;
			this.lv_Thumb.Size = new System.Drawing.Size(158, 356);
			this.lv_Thumb.SmallImageList = this.il_ThumbList;
			this.lv_Thumb.TabIndex = 3;
			this.lv_Thumb.UseCompatibleStateImageBehavior = false;
			this.lv_Thumb.SelectedIndexChanged += new System.EventHandler(this.Event_ThumbSelectedItemChanged);
			// 
			// il_ThumbList
			// 
			this.il_ThumbList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.il_ThumbList.ImageSize = new System.Drawing.Size(100, 100);
			this.il_ThumbList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// tsc_Container
			// 
			this.tsc_Container.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			// 
			// tsc_Container.BottomToolStripPanel
			// 
			this.tsc_Container.BottomToolStripPanel.Enabled = false;
			this.tsc_Container.BottomToolStripPanelVisible = false;
			// 
			// tsc_Container.ContentPanel
			// 
			this.tsc_Container.ContentPanel.AutoScroll = true;
			this.tsc_Container.ContentPanel.Controls.Add(this.tc_General);
			this.tsc_Container.ContentPanel.Size = new System.Drawing.Size(867, 564);
			// 
			// tsc_Container.LeftToolStripPanel
			// 
			this.tsc_Container.LeftToolStripPanel.Enabled = false;
			this.tsc_Container.LeftToolStripPanelVisible = false;
			this.tsc_Container.Location = new System.Drawing.Point(0, 0);
			this.tsc_Container.Name = "tsc_Container";
			// 
			// tsc_Container.RightToolStripPanel
			// 
			this.tsc_Container.RightToolStripPanel.Enabled = false;
			this.tsc_Container.RightToolStripPanelVisible = false;
			this.tsc_Container.Size = new System.Drawing.Size(867, 596);
			this.tsc_Container.TabIndex = 3;
			this.tsc_Container.Text = "Menu";
			// 
			// tsc_Container.TopToolStripPanel
			// 
			this.tsc_Container.TopToolStripPanel.ContextMenuStrip = this.cms_MenuBar;
			this.tsc_Container.TopToolStripPanel.Controls.Add(this.ts_Menu);
			// ms_Menu stays hidden and out of the panel: Mono still gives a hidden strip room there, pushing ts_Menu out.
			// 
			// cms_MenuBar
			// 
			this.cms_MenuBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsMenu_SeekCancel});
			this.cms_MenuBar.Name = "cms_MenuBar";
			this.cms_MenuBar.Size = new System.Drawing.Size(165, 26);
			// 
			// tsMenu_SeekCancel
			// 
			this.tsMenu_SeekCancel.Name = "tsMenu_SeekCancel";
			this.tsMenu_SeekCancel.Size = new System.Drawing.Size(164, 22);
			this.tsMenu_SeekCancel.Text = "Menu de gestion";
			this.tsMenu_SeekCancel.Click += new System.EventHandler(this.MenuClick_SeekCancel);
			// 
			// ts_Menu
			// 
			this.ts_Menu.AutoSize = false;
			this.ts_Menu.Dock = System.Windows.Forms.DockStyle.None;
			this.ts_Menu.ImageScalingSize = new System.Drawing.Size(25, 25);
			this.ts_Menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tssb_Seek,
            this.tsb_Save,
            this.tsb_Cancel,
            this.tsb_SaveNQuit,
            this.tsb_Today,
            this.tsb_Debt,
            this.tss_Sep1,
            this.tsb_SendMail,
            this.tsb_ManagePresc,
            this.tsb_Doctor,
            this.tsb_Patient,
            this.tsb_Reputation,
            this.tsb_TypeDrug,
            this.tsb_Drug,
            this.tsb_Mutuelle,
            this.tss_Sep2,
            this.tsb_Separator,
            this.tsb_Date,
            this.tsb_AddAge,
            this.tssb_Macro,
            this.tssp_Sep3,
            this.tssb_RefreshHighlight,
            this.tssl_highlight,
            this.tssb_MacroSettings});
			this.ts_Menu.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
			this.ts_Menu.Location = new System.Drawing.Point(3, 0);
			this.ts_Menu.Name = "ts_Menu";
			this.ts_Menu.Size = new System.Drawing.Size(147, 32);
			this.ts_Menu.TabIndex = 2;
			// 
			// tssb_Seek
			// 
			this.tssb_Seek.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tssb_Seek.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_SeekPatient,
            this.tsmi_DeepSeek});
			this.tssb_Seek.Image = ((System.Drawing.Image)(resources.GetObject("tssb_Seek.Image")));
			this.tssb_Seek.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tssb_Seek.Name = "tssb_Seek";
			this.tssb_Seek.Size = new System.Drawing.Size(41, 29);
			this.tssb_Seek.Text = "Recherche d\'un patient";
			this.tssb_Seek.Click += new System.EventHandler(this.Click_ToolStripSplitButton);
			// 
			// tsmi_SeekPatient
			// 
			this.tsmi_SeekPatient.Name = "tsmi_SeekPatient";
			this.tsmi_SeekPatient.Size = new System.Drawing.Size(209, 22);
			this.tsmi_SeekPatient.Text = "&Recherche d\'un patient...";
			this.tsmi_SeekPatient.Click += new System.EventHandler(this.MenuClick_SeekPatient);
			// 
			// tsmi_DeepSeek
			// 
			this.tsmi_DeepSeek.Name = "tsmi_DeepSeek";
			this.tsmi_DeepSeek.Size = new System.Drawing.Size(209, 22);
			this.tsmi_DeepSeek.Text = "R&echerche approfondie...";
			this.tsmi_DeepSeek.Click += new System.EventHandler(this.MenuClick_DeepSeek);
			// 
			// tsb_Save
			// 
			this.tsb_Save.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsb_Save.Image = ((System.Drawing.Image)(resources.GetObject("tsb_Save.Image")));
			this.tsb_Save.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsb_Save.Name = "tsb_Save";
			this.tsb_Save.Size = new System.Drawing.Size(29, 29);
			this.tsb_Save.Text = "Sauver";
			this.tsb_Save.Click += new System.EventHandler(this.MenuClick_Save);
			// 
			// tsb_Cancel
			// 
			this.tsb_Cancel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsb_Cancel.Enabled = false;
			this.tsb_Cancel.Image = ((System.Drawing.Image)(resources.GetObject("tsb_Cancel.Image")));
			this.tsb_Cancel.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsb_Cancel.Name = "tsb_Cancel";
			this.tsb_Cancel.Size = new System.Drawing.Size(29, 29);
			this.tsb_Cancel.Text = "Retourne à la situation initiale";
			this.tsb_Cancel.Click += new System.EventHandler(this.MenuClick_Previous);
			// 
			// tsb_SaveNQuit
			// 
			this.tsb_SaveNQuit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsb_SaveNQuit.Image = ((System.Drawing.Image)(resources.GetObject("tsb_SaveNQuit.Image")));
			this.tsb_SaveNQuit.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsb_SaveNQuit.Name = "tsb_SaveNQuit";
			this.tsb_SaveNQuit.Size = new System.Drawing.Size(29, 29);
			this.tsb_SaveNQuit.Text = "Sauvegarder et quitter";
			this.tsb_SaveNQuit.Click += new System.EventHandler(this.MenuClick_SaveNQuit);
			// 
			// tsb_Today
			// 
			this.tsb_Today.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsb_Today.Image = ((System.Drawing.Image)(resources.GetObject("tsb_Today.Image")));
			this.tsb_Today.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsb_Today.Name = "tsb_Today";
			this.tsb_Today.Size = new System.Drawing.Size(29, 29);
			this.tsb_Today.Text = "Gérer les rendez-vous d\'aujourd\'hui";
			this.tsb_Today.Visible = false;
			this.tsb_Today.Click += new System.EventHandler(this.MenuClick_ManageToday);
			// 
			// tsb_Debt
			// 
			this.tsb_Debt.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsb_Debt.Image = ((System.Drawing.Image)(resources.GetObject("tsb_Debt.Image")));
			this.tsb_Debt.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsb_Debt.Name = "tsb_Debt";
			this.tsb_Debt.Size = new System.Drawing.Size(29, 29);
			this.tsb_Debt.Text = "toolStripButton1";
			this.tsb_Debt.Visible = false;
			this.tsb_Debt.Click += new System.EventHandler(this.Click_Debt);
			// 
			// tss_Sep1
			// 
			this.tss_Sep1.AutoSize = false;
			this.tss_Sep1.Name = "tss_Sep1";
			this.tss_Sep1.Size = new System.Drawing.Size(6, 23);
			// 
			// tsb_SendMail
			// 
			this.tsb_SendMail.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsb_SendMail.Image = ((System.Drawing.Image)(resources.GetObject("tsb_SendMail.Image")));
			this.tsb_SendMail.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsb_SendMail.Name = "tsb_SendMail";
			this.tsb_SendMail.Size = new System.Drawing.Size(29, 29);
			this.tsb_SendMail.Text = "Envoyer un mail";
			this.tsb_SendMail.Visible = false;
			this.tsb_SendMail.Click += new System.EventHandler(this.Click_SendMail);
			// 
			// tsb_ManagePresc
			// 
			this.tsb_ManagePresc.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsb_ManagePresc.Image = ((System.Drawing.Image)(resources.GetObject("tsb_ManagePresc.Image")));
			this.tsb_ManagePresc.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsb_ManagePresc.Name = "tsb_ManagePresc";
			this.tsb_ManagePresc.Size = new System.Drawing.Size(29, 29);
			this.tsb_ManagePresc.Text = "Gestion des prescriptions";
			this.tsb_ManagePresc.Visible = false;
			this.tsb_ManagePresc.Click += new System.EventHandler(this.MenuClick_ManagePrescriptions);
			// 
			// tsb_Doctor
			// 
			this.tsb_Doctor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsb_Doctor.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_AddDoc,
            this.tsmi_ModDoc,
            this.tsmi_DelDoc});
			this.tsb_Doctor.Image = ((System.Drawing.Image)(resources.GetObject("tsb_Doctor.Image")));
			this.tsb_Doctor.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsb_Doctor.Name = "tsb_Doctor";
			this.tsb_Doctor.Size = new System.Drawing.Size(41, 29);
			this.tsb_Doctor.Text = "Gestion des médecins";
			this.tsb_Doctor.ButtonClick += new System.EventHandler(this.Click_ToolStripSplitButton);
			// 
			// tsmi_AddDoc
			// 
			this.tsmi_AddDoc.Name = "tsmi_AddDoc";
			this.tsmi_AddDoc.Size = new System.Drawing.Size(202, 22);
			this.tsmi_AddDoc.Text = "Ajouter un médecin...";
			this.tsmi_AddDoc.Click += new System.EventHandler(this.MenuClick_AddDoctor);
			// 
			// tsmi_ModDoc
			// 
			this.tsmi_ModDoc.Name = "tsmi_ModDoc";
			this.tsmi_ModDoc.Size = new System.Drawing.Size(202, 22);
			this.tsmi_ModDoc.Text = "Modifier un médecin...";
			this.tsmi_ModDoc.Click += new System.EventHandler(this.MenuClick_ModDoctor);
			// 
			// tsmi_DelDoc
			// 
			this.tsmi_DelDoc.Name = "tsmi_DelDoc";
			this.tsmi_DelDoc.Size = new System.Drawing.Size(202, 22);
			this.tsmi_DelDoc.Text = "Supprimer un médecin...";
			this.tsmi_DelDoc.Click += new System.EventHandler(this.MenuClick_DelDoc);
			// 
			// tsb_Patient
			// 
			this.tsb_Patient.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsb_Patient.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_AddPatient,
            this.tsmi_ModPatient,
            this.toolStripSeparator1,
            this.tsmi_ManagePatient});
			this.tsb_Patient.Image = ((System.Drawing.Image)(resources.GetObject("tsb_Patient.Image")));
			this.tsb_Patient.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsb_Patient.Name = "tsb_Patient";
			this.tsb_Patient.Size = new System.Drawing.Size(41, 29);
			this.tsb_Patient.Text = "Gestion des patients";
			this.tsb_Patient.ButtonClick += new System.EventHandler(this.Click_ToolStripSplitButton);
			// 
			// tsmi_AddPatient
			// 
			this.tsmi_AddPatient.Name = "tsmi_AddPatient";
			this.tsmi_AddPatient.Size = new System.Drawing.Size(235, 22);
			this.tsmi_AddPatient.Text = "Ajouter un patient...";
			this.tsmi_AddPatient.Click += new System.EventHandler(this.MenuClick_AddPatient);
			// 
			// tsmi_ModPatient
			// 
			this.tsmi_ModPatient.Name = "tsmi_ModPatient";
			this.tsmi_ModPatient.Size = new System.Drawing.Size(235, 22);
			this.tsmi_ModPatient.Text = "Modifier un patient...";
			this.tsmi_ModPatient.Click += new System.EventHandler(this.MenuClick_ModAPatient);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(232, 6);
			// 
			// tsmi_ManagePatient
			// 
			this.tsmi_ManagePatient.Name = "tsmi_ManagePatient";
			this.tsmi_ManagePatient.Size = new System.Drawing.Size(235, 22);
			this.tsmi_ManagePatient.Text = "Gérer les patients incomplets...";
			this.tsmi_ManagePatient.Click += new System.EventHandler(this.MenuClick_ManagePatients);
			// 
			// tsb_Reputation
			// 
			this.tsb_Reputation.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsb_Reputation.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_AddReput,
            this.tsmi_ModReput,
            this.tsmi_DelReput});
			this.tsb_Reputation.Image = ((System.Drawing.Image)(resources.GetObject("tsb_Reputation.Image")));
			this.tsb_Reputation.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsb_Reputation.Name = "tsb_Reputation";
			this.tsb_Reputation.Size = new System.Drawing.Size(41, 29);
			this.tsb_Reputation.Text = "Gestion des réputations";
			this.tsb_Reputation.ButtonClick += new System.EventHandler(this.Click_ToolStripSplitButton);
			// 
			// tsmi_AddReput
			// 
			this.tsmi_AddReput.Name = "tsmi_AddReput";
			this.tsmi_AddReput.Size = new System.Drawing.Size(219, 22);
			this.tsmi_AddReput.Text = "Ajouter une réputation...";
			this.tsmi_AddReput.Click += new System.EventHandler(this.MenuClick_AddReput);
			// 
			// tsmi_ModReput
			// 
			this.tsmi_ModReput.Name = "tsmi_ModReput";
			this.tsmi_ModReput.Size = new System.Drawing.Size(219, 22);
			this.tsmi_ModReput.Text = "Modifier une réputation...";
			this.tsmi_ModReput.Click += new System.EventHandler(this.MenuClick_ModReput);
			// 
			// tsmi_DelReput
			// 
			this.tsmi_DelReput.Name = "tsmi_DelReput";
			this.tsmi_DelReput.Size = new System.Drawing.Size(219, 22);
			this.tsmi_DelReput.Text = "Supprimer une réputation...";
			this.tsmi_DelReput.Click += new System.EventHandler(this.MenuClick_DelReput);
			// 
			// tsb_TypeDrug
			// 
			this.tsb_TypeDrug.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsb_TypeDrug.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_AddDrugType,
            this.tsmi_ModDrugType,
            this.tsmi_DelDrugType});
			this.tsb_TypeDrug.Image = ((System.Drawing.Image)(resources.GetObject("tsb_TypeDrug.Image")));
			this.tsb_TypeDrug.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsb_TypeDrug.Name = "tsb_TypeDrug";
			this.tsb_TypeDrug.Size = new System.Drawing.Size(41, 29);
			this.tsb_TypeDrug.Text = "Gestion des types de médicaments";
			this.tsb_TypeDrug.ButtonClick += new System.EventHandler(this.Click_ToolStripSplitButton);
			// 
			// tsmi_AddDrugType
			// 
			this.tsmi_AddDrugType.Name = "tsmi_AddDrugType";
			this.tsmi_AddDrugType.Size = new System.Drawing.Size(260, 22);
			this.tsmi_AddDrugType.Text = "Ajouter un type de médicament...";
			this.tsmi_AddDrugType.Click += new System.EventHandler(this.MenuClick_AddDrugType);
			// 
			// tsmi_ModDrugType
			// 
			this.tsmi_ModDrugType.Name = "tsmi_ModDrugType";
			this.tsmi_ModDrugType.Size = new System.Drawing.Size(260, 22);
			this.tsmi_ModDrugType.Text = "Modifier un type de médicament...";
			this.tsmi_ModDrugType.Click += new System.EventHandler(this.MenuClick_ModDrugType);
			// 
			// tsmi_DelDrugType
			// 
			this.tsmi_DelDrugType.Name = "tsmi_DelDrugType";
			this.tsmi_DelDrugType.Size = new System.Drawing.Size(260, 22);
			this.tsmi_DelDrugType.Text = "Supprimer un type de médicament...";
			this.tsmi_DelDrugType.Click += new System.EventHandler(this.MenuClick_DelDrugType);
			// 
			// tsb_Drug
			// 
			this.tsb_Drug.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsb_Drug.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_AddDrug,
            this.tsmi_ModDrug,
            this.tsmi_DelDrug});
			this.tsb_Drug.Image = ((System.Drawing.Image)(resources.GetObject("tsb_Drug.Image")));
			this.tsb_Drug.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsb_Drug.Name = "tsb_Drug";
			this.tsb_Drug.Size = new System.Drawing.Size(41, 29);
			this.tsb_Drug.Text = "Gestion des médicaments";
			this.tsb_Drug.ButtonClick += new System.EventHandler(this.Click_ToolStripSplitButton);
			// 
			// tsmi_AddDrug
			// 
			this.tsmi_AddDrug.Name = "tsmi_AddDrug";
			this.tsmi_AddDrug.Size = new System.Drawing.Size(220, 22);
			this.tsmi_AddDrug.Text = "Ajouter un médicament...";
			this.tsmi_AddDrug.Click += new System.EventHandler(this.MenuClick_AddDrug);
			// 
			// tsmi_ModDrug
			// 
			this.tsmi_ModDrug.Name = "tsmi_ModDrug";
			this.tsmi_ModDrug.Size = new System.Drawing.Size(220, 22);
			this.tsmi_ModDrug.Text = "Modifier un médicament...";
			this.tsmi_ModDrug.Click += new System.EventHandler(this.MenuClick_ModDrug);
			// 
			// tsmi_DelDrug
			// 
			this.tsmi_DelDrug.Name = "tsmi_DelDrug";
			this.tsmi_DelDrug.Size = new System.Drawing.Size(220, 22);
			this.tsmi_DelDrug.Text = "Supprimer un médicament...";
			this.tsmi_DelDrug.Click += new System.EventHandler(this.MenuClick_DelDrug);
			// 
			// tsb_Mutuelle
			// 
			this.tsb_Mutuelle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsb_Mutuelle.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_AddMut,
            this.tsmi_ModMut,
            this.tsmi_DelMut});
			this.tsb_Mutuelle.Image = ((System.Drawing.Image)(resources.GetObject("tsb_Mutuelle.Image")));
			this.tsb_Mutuelle.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsb_Mutuelle.Name = "tsb_Mutuelle";
			this.tsb_Mutuelle.Size = new System.Drawing.Size(41, 29);
			this.tsb_Mutuelle.Text = "Gestion des mutuelles";
			this.tsb_Mutuelle.ButtonClick += new System.EventHandler(this.Click_ToolStripSplitButton);
			// 
			// tsmi_AddMut
			// 
			this.tsmi_AddMut.Name = "tsmi_AddMut";
			this.tsmi_AddMut.Size = new System.Drawing.Size(209, 22);
			this.tsmi_AddMut.Text = "Ajouter une mutuelle...";
			this.tsmi_AddMut.Click += new System.EventHandler(this.MenuClick_AddMutuelle);
			// 
			// tsmi_ModMut
			// 
			this.tsmi_ModMut.Name = "tsmi_ModMut";
			this.tsmi_ModMut.Size = new System.Drawing.Size(209, 22);
			this.tsmi_ModMut.Text = "Modifier une mutuelle...";
			this.tsmi_ModMut.Click += new System.EventHandler(this.MenuClick_ModMutuelle);
			// 
			// tsmi_DelMut
			// 
			this.tsmi_DelMut.Name = "tsmi_DelMut";
			this.tsmi_DelMut.Size = new System.Drawing.Size(209, 22);
			this.tsmi_DelMut.Text = "Supprimer une mutuelle...";
			this.tsmi_DelMut.Click += new System.EventHandler(this.MenuClick_DelMutuelle);
			// 
			// tss_Sep2
			// 
			this.tss_Sep2.AutoSize = false;
			this.tss_Sep2.Name = "tss_Sep2";
			this.tss_Sep2.Size = new System.Drawing.Size(6, 23);
			// 
			// tsb_Separator
			// 
			this.tsb_Separator.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsb_Separator.Image = ((System.Drawing.Image)(resources.GetObject("tsb_Separator.Image")));
			this.tsb_Separator.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsb_Separator.Name = "tsb_Separator";
			this.tsb_Separator.Size = new System.Drawing.Size(29, 29);
			this.tsb_Separator.Text = "Séparateur";
			this.tsb_Separator.Visible = false;
			this.tsb_Separator.Click += new System.EventHandler(this.MenuClick_AddSeparator);
			// 
			// tsb_Date
			// 
			this.tsb_Date.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsb_Date.Image = ((System.Drawing.Image)(resources.GetObject("tsb_Date.Image")));
			this.tsb_Date.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsb_Date.Name = "tsb_Date";
			this.tsb_Date.Size = new System.Drawing.Size(29, 29);
			this.tsb_Date.Text = "Ajout date";
			this.tsb_Date.Visible = false;
			this.tsb_Date.Click += new System.EventHandler(this.MenuClick_AddDate);
			// 
			// tsb_AddAge
			// 
			this.tsb_AddAge.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsb_AddAge.Image = ((System.Drawing.Image)(resources.GetObject("tsb_AddAge.Image")));
			this.tsb_AddAge.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsb_AddAge.Name = "tsb_AddAge";
			this.tsb_AddAge.Size = new System.Drawing.Size(29, 29);
			this.tsb_AddAge.Text = "toolStripButton1";
			this.tsb_AddAge.Visible = false;
			this.tsb_AddAge.Click += new System.EventHandler(this.MenuClick_AddAge);
			// 
			// tssb_Macro
			// 
			this.tssb_Macro.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tssb_Macro.Image = ((System.Drawing.Image)(resources.GetObject("tssb_Macro.Image")));
			this.tssb_Macro.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tssb_Macro.Name = "tssb_Macro";
			this.tssb_Macro.Size = new System.Drawing.Size(41, 29);
			this.tssb_Macro.Text = "Ajouter du texte dynamique";
			this.tssb_Macro.Visible = false;
			this.tssb_Macro.Click += new System.EventHandler(this.Click_ToolStripSplitButton);
			// 
			// tssp_Sep3
			// 
			this.tssp_Sep3.Name = "tssp_Sep3";
			this.tssp_Sep3.Size = new System.Drawing.Size(6, 23);
			// 
			// tssb_RefreshHighlight
			// 
			this.tssb_RefreshHighlight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tssb_RefreshHighlight.Image = ((System.Drawing.Image)(resources.GetObject("tssb_RefreshHighlight.Image")));
			this.tssb_RefreshHighlight.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tssb_RefreshHighlight.Name = "tssb_RefreshHighlight";
			this.tssb_RefreshHighlight.Size = new System.Drawing.Size(29, 29);
			this.tssb_RefreshHighlight.Text = "Mettre à jour la coloration";
			this.tssb_RefreshHighlight.Click += new System.EventHandler(this.Click_RefreshHighlight);
			// 
			// tssl_highlight
			// 
			this.tssl_highlight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tssl_highlight.Image = ((System.Drawing.Image)(resources.GetObject("tssl_highlight.Image")));
			this.tssl_highlight.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tssl_highlight.Name = "tssl_highlight";
			this.tssl_highlight.Size = new System.Drawing.Size(29, 29);
			this.tssl_highlight.Text = "Coloration syntaxique";
			this.tssl_highlight.Click += new System.EventHandler(this.MenuClick_Highlighting);
			// 
			// tssb_MacroSettings
			// 
			this.tssb_MacroSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tssb_MacroSettings.Image = ((System.Drawing.Image)(resources.GetObject("tssb_MacroSettings.Image")));
			this.tssb_MacroSettings.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tssb_MacroSettings.Name = "tssb_MacroSettings";
			this.tssb_MacroSettings.Size = new System.Drawing.Size(29, 29);
			this.tssb_MacroSettings.Text = "Gérer les macros";
			this.tssb_MacroSettings.Click += new System.EventHandler(this.MenuClick_ManageMacros);
			// 
			// ofd_PicturesSelection
			// 
			this.ofd_PicturesSelection.Multiselect = true;
			this.ofd_PicturesSelection.SupportMultiDottedExtensions = true;
			// 
			// fr_Main
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.ClientSize = new System.Drawing.Size(867, 621);
			this.ContextMenuStrip = this.cms_MenuBar;
			this.Controls.Add(this.ss_Status);
			this.Controls.Add(this.tsc_Container);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.ms_Menu;
			this.Name = "fr_Main";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = vFrameText;
			this.Load += new System.EventHandler(this.Event_FrameLoad);
			this.Enter += new System.EventHandler(this.Event_FrameEnter);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Event_FormClosing);
			this.ms_Menu.ResumeLayout(false);
			this.ms_Menu.PerformLayout();
			this.ss_Status.ResumeLayout(false);
			this.ss_Status.PerformLayout();
			this.tc_General.ResumeLayout(false);
			this.tab_FicheMed.ResumeLayout(false);
			this.tab_Prescription.ResumeLayout(false);
			this.tlp_GeneralPresc.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgv_Prescription)).EndInit();
			this.cms_DgvMenu.ResumeLayout(false);
			this.tab_Pics.ResumeLayout(false);
			this.tlp_GeneralPics.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pb_Picture)).EndInit();
			this.tlp_MenuRmq.ResumeLayout(false);
			this.tlp_MenuRmq.PerformLayout();
			this.tsc_Container.ContentPanel.ResumeLayout(false);
			this.tsc_Container.TopToolStripPanel.ResumeLayout(false);
			this.tsc_Container.TopToolStripPanel.PerformLayout();
			this.tsc_Container.ResumeLayout(false);
			this.tsc_Container.PerformLayout();
			this.cms_MenuBar.ResumeLayout(false);
			this.ts_Menu.ResumeLayout(false);
			this.ts_Menu.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region Get / Set
		/// <summary>
		/// While vIsLoading is still true this reports saved whatever vIsSaved holds, so a form
		/// that was never edited never counts as dirty.
		/// </summary>
		public bool Saved
		{
			get
			{
				if (vIsLoading)
				{
					return true;
				}
				else
				{
					return vIsSaved;
				}
			}
		}
		/// <summary>
		/// Plain pass-through. The stored set is handed to fr_Today in MenuClick_ManageToday.
		/// </summary>
		public MeetingSet MeetingSet
		{
			get
			{
				return vMeetingSet;
			}
			set
			{
				vMeetingSet = value;
			}
		}
		#endregion

		#region Class constructor and methods

		/// <summary>
		/// Constructeur de fr_Main.
		/// </summary>
		public fr_Main()
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			this.Size = new Size(650, 491);
			// Size and MinimumSize are set before InitializeComponent, which then sets ClientSize
			// to 867 by 621, so the designer size is the one shown and the minimum size still
			// applies.
			this.MinimumSize = new Size(650, 491);
			InitializeComponent();

			#region Récup des tab de la manière la plus introuvable ^^

			// Applies the icon scaling size from options. Event_OptionChanged runs this again
			// later.
			SetToolStrips();

			opt.OptionChanged += new OnOptionChangedHandler(this.Event_OptionChanged);

			// Ajout des tab une par une
			foreach (TabPage tab in tc_General.TabPages)
			{
				this.vTabPage.Add(tab);
			}

			#endregion

			SetTabs();
			// Patient edit, delete and add-prescription stay disabled until
			// SetFrameOnPatientSelection turns them on.
			this.tsMenu_Modification.Enabled = false;
			this.tsMenu_Supprimer.Enabled = false;
			this.btn_AddPrescription.Enabled = false;

			// Le bouton d'envoi d'email n'est pas utilisé
			this.tsb_SendMail.Visible = false;

			// Toolbar visibility and the check mark on its context-menu toggle come from the same
			// option. MenuClick_SeekCancel flips both and stores the value back through
			// SetIconMenus.
			this.ts_Menu.Visible = Options.Instance.PataMenu.SeekCancelVisible;
			this.tsMenu_SeekCancel.Checked = Options.Instance.PataMenu.SeekCancelVisible;
			this.tsMenu_Options.Visible = Options.Instance.OptionsMenuVisible;

			// Appointment and debt labels start blank, and UpdatePatientData fills them once a
			// patient is known.
			this.tssl_HasRdv.BackColor = SystemColors.Control;
			this.tssl_HasRdv.Text = "";

			this.tssl_Debt.Text = "";
			this.tssddb_MissedMeeting.Visible = false;

			// The photo panel is hidden by undocking it and moving it to (9999, 9999), while the
			// wait label fills the tab. UpdatePatientData later checks the X coordinate 9999 to
			// tell whether photos are on display.
			tlp_GeneralPics.Dock = DockStyle.None;
			tlp_GeneralPics.Location = new Point(9999, 9999);

			this.lbl_WaitMessage.Location = new Point(0, 0);
			this.lbl_WaitMessage.Dock = DockStyle.Fill;
			this.lbl_WaitMessage.Text = "Séléctionnez un patient!";

			try
			{
				// The macro presenter is built on a settings form that is never shown, just to
				// load the stored macros. If loading fails, a warning is logged and vMacros stays
				// null, which m_RefreshMacroMenu treats as nothing to list.
				fr_MacroSettings win = new fr_MacroSettings();
				MacroSettings presenter = new MacroSettings(win);
				vMacros = presenter.LoadMacros();
				m_RefreshMacroMenu();
			}
			catch (Exception ex)
			{
				Log.Instance.Write(string.Format("Impossible to load the macros [error={0}]", ex.Message), this, LogType.Warning);
			}
		}

		#endregion

		#region Events

		/// <summary>
		/// Does nothing until UpdatePatientData has created a time card manager. After the dialog
		/// closes, patient data is reloaded so the appointment and debt indicators reflect any
		/// change.
		/// </summary>
		private void MenuClick_ManageToday(object sender, EventArgs e)
		{
			if (this.vTimeCardManager != null)
			{
				fr_Today wTimeToday = new fr_Today();
				wTimeToday.TimeCardManager = this.vTimeCardManager;
				wTimeToday.MeetingSet = this.vMeetingSet;
				wTimeToday.ShowDialog();
				this.UpdatePatientData();
			}
		}

		/// <summary>
		/// When a patient is loaded, the user chooses first: Cancel aborts the search, Yes saves
		/// and then searches, No searches without saving. Only an OK result with a positive patient
		/// id replaces the loaded patient.
		/// </summary>
		private void MenuClick_SeekPatient(object sender, EventArgs e)
		{
			if (vPatientManager != null && vPatientManager.IDPatient > 0)
			{
				DialogResult dr = MessageBox.Show("Faire une recherche fermera la fiche de " + vPatientManager.ToString() + ".Voulez-vous sauvez avant de faire la recherche?", "Question", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				if (dr == DialogResult.Cancel)
				{
					return;
				}
				
				if (dr == DialogResult.Yes)
				{
					SaveCards();
				}

			}
			fr_PatientSeeker ps = new fr_PatientSeeker();
			DialogResult r = ps.ShowDialog();
			if (r == DialogResult.OK && ps.SelectedItem.IDPatient > 0)
			{
				SetFrameOnPatientSelection(ps.SelectedItem, ps.CardsInfo);
			}
		}

		/// <summary>
		/// Same save prompt and flow as MenuClick_SeekPatient, but it uses the deep patient seeker.
		/// </summary>
		private void MenuClick_DeepSeek(object sender, EventArgs e)
		{
			if (vPatientManager != null && vPatientManager.IDPatient > 0)
			{
				DialogResult dr = MessageBox.Show("Faire une recherche fermera la fiche de " + vPatientManager.ToString() + ".Voulez-vous sauvez avant de faire la recherche?", "Question", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				if (dr == DialogResult.Cancel)
				{
					return;
				}
				else if (dr == DialogResult.Yes)
				{
					SaveCards();
				}

			}
			fr_DeepPatientSeeker ps = new fr_DeepPatientSeeker();
			DialogResult r = ps.ShowDialog();
			if (r == DialogResult.OK && ps.SelectedItem.IDPatient > 0)
			{
				SetFrameOnPatientSelection(ps.SelectedItem, ps.CardsInfo);
			}
		}

		private void MenuClick_Options(object sender, EventArgs e)
		{
			fr_Options options = new fr_Options();
			options.ShowDialog();
		}

		/// <summary>
		/// Discards every edit since the patient was selected by putting back the text held in slot
		/// 5 of vPreviousState.
		/// </summary>
		private void MenuClick_Previous(object sender, System.EventArgs e)
		{
			DialogResult drChoice = MessageBox.Show("Voulez-vous revenir à la version précédente des fiches médicales? Si vous cliquez sur oui toutes les modifications seront perdues!",
													"Question",
													MessageBoxButtons.YesNo,
													MessageBoxIcon.Question
													);

			if (drChoice != DialogResult.Yes)
			{
				return;
			}

			// Setting Text raises TextChanged, which marks the card unsaved unless the loading
			// flag is still set.
			this.tb_FicheMed.Text					= this.vPreviousState[5];

			// The restored text is written to the database at once through UpdateCards, and the
			// card is then still flagged unsaved.
			this.UpdateCards();
			this.vIsSaved							= false;
		}

		private void MenuClick_Quit(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// After a successful SaveCards, vIsSaved is true, so the FormClosing handler that Close
		/// triggers asks nothing. If the write failed, the closing prompt appears.
		/// </summary>
		private void MenuClick_SaveNQuit(object sender, EventArgs e)
		{
			SaveCards();
			Close();
		}

		/// <summary>
		/// "Session fermée" in the name label serves as the no-patient marker, together with a
		/// positive id. After the dialog the label takes the edited manager's ToString.
		/// </summary>
		private void MenuClick_PatMod(object sender, System.EventArgs e)
		{
			if(this.tssl_Name.Text != "Session fermée" && vPatientManager.IDPatient > 0)
			{
				fr_PatientManager mod						= new fr_PatientManager();

				mod.Size									= new System.Drawing.Size(mod.Size.Width, 600 );

				mod.Manager									= this.vPatientManager;
				mod.Use										= PhoenixDLL.GUI.Managers.Use.MODIFICATION;
				mod.Text									= "Gestion de patient...";

				mod.ShowDialog();
				tssl_Name.Text = mod.Manager.ToString();
			}
		}

		/// <summary>
		/// The patient is deleted through a fresh PatientManager carrying only the loaded id. Any
		/// exception is logged and shown instead of being thrown on.
		/// </summary>
		private void MenuClick_DelPatient(object sender, System.EventArgs e)
		{
			try
			{
				if(this.tssl_Name.Text != "Session fermée" && vPatientManager.IDPatient > 0)
				{
					DialogResult dr							= MessageBox.Show("Voulez-vous réellement supprimer " + tssl_Name.Text + "?",
																				"Question",
																				MessageBoxButtons.YesNo,
																				MessageBoxIcon.Question);

					PatientManager patman					= new PatientManager();
					patman.IDPatient						= this.vPatientManager.IDPatient;

					// On Yes, only the name label and the two patient menu items are reset here.
					if (dr == DialogResult.Yes)
					{
						patman.Delete();
						this.tssl_Name.Text					= "Session fermée";
						this.tsMenu_Supprimer.Enabled		= false;
						this.tsMenu_Modification.Enabled	= false;
					}
				}
			}
			catch(Exception excpt)
			{
				Utils.Logs.Log.Instance.Write(excpt.Message, this, Utils.Logs.LogType.Error);
				MessageBox.Show("Impossible de supprimer le patient.\r\n" + excpt.Message,
								"Erreur",
								MessageBoxButtons.OK,
								MessageBoxIcon.Information);
			}
		}

		private void MenuClick_Save(object sender, System.EventArgs e)
		{
			SaveCards();
		}

		private void MenuClick_APropos(object sender, System.EventArgs e)
		{
			fr_About wAbout = new fr_About();
			wAbout.ShowDialog();
		}

		/// <summary>
		/// Reads the hidden id_Prescription cell of the selected row, opens the prescription
		/// manager in DELETE mode, and reloads the grid whatever the dialog returns.
		/// </summary>
		private void MenuClick_DeletePrescription(object sender, EventArgs e)
		{
			if (this.dgv_Prescription.SelectedRows.Count <= 0)
			{
				return;
			}

			int idPrescription = (int)this.dgv_Prescription.SelectedRows[0].Cells["id_Prescription"].Value;
			PrescriptionManager wPrescription = PrescriptionManager.Create(idPrescription);
			fr_PrescriptionManager wFrame = new fr_PrescriptionManager();
			wFrame.Use = Use.DELETE;
			wFrame.Manager = wPrescription;
			wFrame.Size = new Size(wFrame.Size.Width, 250);
			wFrame.ShowDialog();
			this.FillWithPrescription();
		}

		/// <summary>
		/// Same path as deletion but in MODIFICATION mode, and the grid is reloaded afterwards to
		/// show the edit.
		/// </summary>
		private void MenuClick_ModifyPrescription(object sender, EventArgs e)
		{
			if (this.dgv_Prescription.SelectedRows.Count <= 0)
			{
				return;
			}

			int idPrescription = (int)this.dgv_Prescription.SelectedRows[0].Cells["id_Prescription"].Value;
			PrescriptionManager wPrescription = PrescriptionManager.Create(idPrescription);
			fr_PrescriptionManager wFrame = new fr_PrescriptionManager();
			wFrame.Use = Use.MODIFICATION;
			wFrame.Manager = wPrescription;
			wFrame.Size = new Size(wFrame.Size.Width, 250);
			wFrame.ShowDialog();
			this.FillWithPrescription();
		}

		/// <summary>
		/// Enables both context-menu entries only when exactly one row is selected. MultiSelect is
		/// off, so the count is 0 or 1.
		/// </summary>
		private void MenuClick_ContextMenu_Opening(object sender, CancelEventArgs e)
		{
			if (this.dgv_Prescription.SelectedRows.Count != 1)
			{
				this.tsmi_ModifyPrescription.Enabled = false;
				this.tsmi_DelPrescription.Enabled = false;
			}
			else
			{
				this.tsmi_ModifyPrescription.Enabled = true;
				this.tsmi_DelPrescription.Enabled = true;
			}
		}

		/// <summary>
		/// Hands the loaded patient to the prescriptions window. Its menu item stays disabled and
		/// its toolbar button hidden until a patient is selected.
		/// </summary>
		private void MenuClick_ManagePrescriptions(object sender, System.EventArgs e)
		{
			fr_Prescriptions wFrame = new fr_Prescriptions();
			wFrame.PatientManager = this.vPatientManager;
			wFrame.ShowDialog();
		}

		/// <summary>
		/// Moves the selection to the row under the pointer on a right click, so the context menu
		/// acts on that row. A click on a header or on empty space gives RowIndex -1 and leaves the
		/// selection alone.
		/// </summary>
		private void Event_MouseDown_DataGridView(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				DataGridView.HitTestInfo info = this.dgv_Prescription.HitTest(e.X, e.Y);
				if (info.RowIndex > -1 && this.dgv_Prescription.SelectedRows.Count > 0)
				{
					this.dgv_Prescription.SelectedRows[0].Selected = false;
					this.dgv_Prescription.Rows[info.RowIndex].Selected = true;
				}
			}
		}

		/// <summary>
		/// The first change after construction only clears vIsLoading. Every later change,
		/// including those made by code such as m_Highlight's re-insertion, marks the card unsaved.
		/// </summary>
		private void Event_TextChanged(object sender, EventArgs e)
		{
			if (this.vIsLoading)
			{
				this.vIsLoading = false;
				return;
			}
			this.vIsSaved = false;
		}

		#region Frame stuff

		/// <summary>
		/// The toolbar position is stored first, so it is kept whichever answer is chosen. Yes
		/// writes the record, No closes without writing, and Cancel keeps the form open, as a
		/// failed write does too. With no patient loaded, nothing is asked.
		/// </summary>
		private void Event_FormClosing(object sender, FormClosingEventArgs e)
		{
			Options.Instance.PataMenu.SeekCancelLocation = this.ts_Menu.Location;

			// vIsSaved is read directly rather than through Saved, so the loading flag does not
			// suppress the question here.
			if( !this.vIsSaved && vPatientManager != null)
						{
							DialogResult rep						= MessageBox.Show( "Voulez-vous sauver les modifications réalisées?", "Attention", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation );
	
							if( rep == DialogResult.Yes )
							{
								try
								{
									// UpdateCards returns false on any failure, and that keeps the
									// form open.
									e.Cancel						= !this.UpdateCards();
								}
								catch(NotSelectedException ex)
								{
									MessageBox.Show(ex.Message,
													"Erreur",
													MessageBoxButtons.OK,
													MessageBoxIcon.Error
													);
								}
							}
							else if( rep == DialogResult.Cancel )
							{
								e.Cancel							= true;
							}
						}
		}

		/// <summary>
		/// Restores the toolbar position stored on closing. If the keywords fail to load,
		/// m_KeywordItems is left empty after the warning.
		/// </summary>
		private void Event_FrameLoad(object sender, EventArgs e)
		{
			this.ts_Menu.Location = Options.Instance.PataMenu.SeekCancelLocation;
			this.UpdatePatientData();
			
			try
			{
				// As with the macros, the presenter is built on a settings form that is never
				// shown, only to read the stored keyword groups.
				fr_HighlightSettings wFrame = new fr_HighlightSettings();
				HighlightSettings settings = new HighlightSettings(wFrame);
				this.m_KeywordItems = settings.Keywords;
			}
			catch (Exception)
			{
				MessageBox.Show("Une erreur est survenur lors du chargement de la coloration syntaxique!",
					"Attention",
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation);
				this.m_KeywordItems = new KeywordItem[0];
			}
		}

		/// <summary>
		/// Reloads the patient every time the form is entered, so debt or meeting changes made in
		/// other windows show up.
		/// </summary>
		private void Event_FrameEnter(object sender, EventArgs e)
		{
			this.UpdatePatientData();
		}

        /// <summary>
        /// Reapplies the tab and toolbar settings whenever the shared options raise OptionChanged.
        /// </summary>
        private void Event_OptionChanged(object sender, EventArgs e)
        {
            this.SetTabs();
			this.SetToolStrips();
        }

		/// <summary>
		/// Reloads the prescription grid each time the tab is entered. An id of -1 is treated as no
		/// patient.
		/// </summary>
		private void Event_EnterTab_Prescription(object sender, EventArgs e)
		{
			if (this.vPatientManager != null && this.vPatientManager.IDPatient != -1)
			{
				this.FillWithPrescription();
			}
		}

		/// <summary>
		/// Opens the prescription window from the PhoenixPrescription assembly for the loaded
		/// patient and then reloads the grid. A null manager or negative id only shows a warning.
		/// </summary>
		private void Click_AddPrescription(object sender, EventArgs e)
		{
			try
			{
				if (this.vPatientManager == null || this.vPatientManager.IDPatient < 0)
				{
					MessageBox.Show("Veuillez selectionner un patient! (Menu de selection de patient)",
						"Attention",
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation);
				}
				else
				{
					PhoenixPrescription.GUI.fr_Main wWindow = new PhoenixPrescription.GUI.fr_Main();
					wWindow.SelectedPatient = this.vPatientManager;
					wWindow.ShowDialog();
					this.FillWithPrescription();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Impossible d'ajouter une prescription!",
					"Erreur",
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
				Utils.Logs.Log.Instance.Write(ex, this, LogType.Error);
			}
		}

		/// <summary>
		/// Clicking the name label opens the same patient editor as MenuClick_PatMod. Afterwards it
		/// also refreshes the update date, age, mail button and patient data.
		/// </summary>
		private void Click_StatusName(object sender, EventArgs e)
		{
			if (this.tssl_Name.Text != "Session fermée" && vPatientManager.IDPatient > 0)
			{
				fr_PatientManager mod = new fr_PatientManager();
				mod.Size = new System.Drawing.Size(mod.Size.Width, 600);
				mod.Manager = vPatientManager;
				mod.Use = PhoenixDLL.GUI.Managers.Use.MODIFICATION;
				mod.Text = "Gestion de patient...";

				mod.ShowDialog();
				this.tssl_Name.Text = mod.Manager.ToString();
				this.tssl_Updated.Text = "Dernière màj " + mod.Manager.LastUpdate.ToShortDateString();
				this.UpdateAge();
				// The mail button is shown only when Mailer.IsValid accepts the patient's address.
				if (Utils.Misc.Mailer.IsValid(mod.Manager.Mail))
				{
					this.tsb_SendMail.Visible = true;
				}
				else
				{
					this.tsb_SendMail.Visible = false;
				}
				this.UpdatePatientData();
			}
		}

		/// <summary>
		/// Shared by the two missed-meeting entries, and the sender picks the window's mode. The
		/// dropdown is shown only after UpdatePatientData found missed meetings, so
		/// vTimeCardManager is set by then.
		/// </summary>
		private void Click_MeetingManage(object sender, EventArgs e)
		{
			fr_HistoryNonCameMeeting wMeetingManager = new fr_HistoryNonCameMeeting();
			wMeetingManager.ActivatePatient(this.vTimeCardManager.PatientManager.IDPatient);
			if (sender == this.tssm_Uncame)
			{
				wMeetingManager.FrameUse = FrameUse.UNCAME;
			}
			else if (sender == this.tssm_Unpayed) 
			{
				wMeetingManager.FrameUse = FrameUse.UNPAYED;
			}
			wMeetingManager.ShowDialog();
		}

		/// <summary>
		/// Shared by the debt status label, toolbar button and menu item. A Cancel result skips the
		/// reload. Any other result reloads patient data so the debt label updates.
		/// </summary>
		private void Click_Debt(object sender, EventArgs e)
		{
			fr_DebtManager wDebtManager = new fr_DebtManager();
			wDebtManager.PatientManager = this.vTimeCardManager.PatientManager;
			DialogResult wResult = wDebtManager.ShowDialog();
			if (wResult == DialogResult.Cancel)
			{
				return;
			}
			this.UpdatePatientData();
		}

        /// <summary>
        /// Clicking the button part of a split button opens its dropdown instead of running a
        /// default action.
        /// </summary>
        private void Click_ToolStripSplitButton(object sender, EventArgs e)
        {
            ToolStripSplitButton splitButton = (ToolStripSplitButton)sender;
            splitButton.ShowDropDown();
        }

        /// <summary>
        /// Builds a mailto URL from the patient's address and passes it to Process.Start, which
        /// opens it with the system's registered mail handler.
        /// </summary>
        private void Click_SendMail(object sender, EventArgs e)
		{
			if (this.vPatientManager.Empty)
			{
				return;
			}
			string sUrl = "mailto:" + this.vPatientManager.Mail;
			Process.Start(sUrl);
		}

		/// <summary>
		/// Redraws the whole card with the current keyword groups, for example after they were
		/// edited.
		/// </summary>
		private void Click_RefreshHighlight(object sender, EventArgs e)
		{
			this.m_Highlight(this.tb_FicheMed.Text);
		}

		#endregion

		private void tb_FicheMed_TextChanged(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Draws the image-list entry matching the item index at the item's top-left corner.
		/// Indexes outside the image list are skipped.
		/// </summary>
		private void Event_ListBoxDrawItem(object sender, DrawItemEventArgs e)
		{
			try
			{
				if (e.Index < 0 || this.il_ThumbList.Images.Count <= e.Index)
				{
					return;
				}
				Point p = new Point(e.Bounds.Left, e.Bounds.Top);
				this.il_ThumbList.Draw(e.Graphics, p, e.Index);
			}
			catch (Exception ex)
			{
				MessageBox.Show("Une erreur innatendue est survenue! (" + ex.Message + ")",
					"Erreur",
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
				Log.Instance.Write(ex, this, LogType.Error);
			}
		}

		/// <summary>
		/// Opens the picture on display full screen. Nothing happens when no picture is shown.
		/// </summary>
		private void DoubleClick_PictureBox(object sender, EventArgs e)
		{
			if (this.pb_Picture.Image == null)
			{
				return;
			}
			fr_FullScreenPicture wFullScreen = new fr_FullScreenPicture();
			wFullScreen.Image = this.pb_Picture.Image;
			wFullScreen.ShowDialog();
		}

		/// <summary>
		/// Each thumbnail item's text is the photo id that Click_PicAdd got back from the insert
		/// procedure, so parsing it as int gives the row to delete.
		/// </summary>
		private void Click_PicDel(object sender, EventArgs e)
		{
			try
			{
				DialogResult dr = MessageBox.Show("Voulez-vous supprimer cette photo?",
					"Question",
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Question);

				if (dr == DialogResult.Yes)
				{
					String sqlquery = "";
					// With no selection, SelectedItems[0] throws, and the catch below shows the
					// error.
					sqlquery = "DELETE * FROM Photo WHERE id_Photo = " + int.Parse(this.lv_Thumb.SelectedItems[0].Text);
					this.SqlManager.ExecuteNonQuery(sqlquery);
					pb_Picture.Image = null;
					lv_Thumb.Items.RemoveAt(lv_Thumb.SelectedItems[0].Index);
					this.btn_PicModify.Enabled							= false;
					this.btn_PicDel.Enabled								= false;
				}
			}
			catch (Exception excpt)
			{
				MessageBox.Show("Impossible de supprimer la photo!",
					"Erreur",
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
				Log.Instance.Write(excpt, this, LogType.Error);
			}
		}

		/// <summary>
		/// The button works in two steps keyed by its caption. The first click unlocks the remark
		/// box and renames the button, and the second writes the remark and locks it again.
		/// </summary>
		private void Click_PicModify(object sender, EventArgs e)
		{
			if (this.btn_PicModify.Text.ToLower() == "Activer Modifier".ToLower())
			{
				this.tb_Remarks.ReadOnly				= false;
				this.btn_PicModify.Text					= "Modifier";
			}
			else
			{
                String sqlquery = "";
                if (this.lv_Thumb.SelectedItems.Count > 0)
                {
                    // Double quotes inside the remark are doubled before it goes into the quoted
                    // SQL literal, so a remark containing "ok" is stored through the text ""ok"".
                    sqlquery = "UPDATE Photo SET Remarques = \"" + this.tb_Remarks.Text.Replace("\"", "\"\"");
                    sqlquery += "\" WHERE id_Photo = " + int.Parse(this.lv_Thumb.SelectedItems[0].Text);
                    this.SqlManager.ExecuteNonQuery(sqlquery);
                    this.tb_Remarks.ReadOnly = true;
                    // The button stays disabled after saving until another thumbnail selection
                    // turns it back on.
                    this.btn_PicModify.Enabled = false;
                    this.btn_PicModify.Text = "Activer Modifier";
                }
			}
		}

		/// <summary>
		/// Imports the chosen image files for the loaded patient on a single connection opened
		/// before the loop and closed after it. An exception ends the import at the file that
		/// failed, and the files before it stay stored.
		/// </summary>
		private void Click_PicAdd(object sender, EventArgs e)
		{
			if (this.vPatientManager.IDPatient == -1)
			{
				return;
			}
			DialogResult res = this.ofd_PicturesSelection.ShowDialog();
			if (res == DialogResult.OK)
			{
				this.tspb_ProgressBar.Visible = true;
				this.SqlManager.Open();
				// Each file advances the bar five times, so the maximum is five per file. Three
				// files give a maximum of 15.
				this.tspb_ProgressBar.Maximum = this.ofd_PicturesSelection.FileNames.Length * 5;
				this.tspb_ProgressBar.Minimum = 0;
				this.tspb_ProgressBar.Step = 1;
				// The local image-list reference is taken from the ListView, and the same list is
				// assigned back after the loop.
				this.il_ThumbList = this.lv_Thumb.LargeImageList;
				try
				{
					foreach (String file in this.ofd_PicturesSelection.FileNames)
					{
						MemoryStream mem = new MemoryStream();
						// The procedure is prepared again for each file, and its parameters are
						// cleared after each execution so one file's values do not carry over to
						// the next.
						SqlManager.PrepareProcedure("INSERT_Photo", false);
						SqlManager.Parameters.Add("[_ID]", OleDbType.Integer).Value = this.vPatientManager.IDPatient;
						this.tspb_ProgressBar.PerformStep();
						Image img = new Bitmap(file);
						img.Save(mem, System.Drawing.Imaging.ImageFormat.Jpeg);
						SqlManager.Parameters.Add("[_Pic]", OleDbType.Binary).Value = mem.ToArray();
						this.tspb_ProgressBar.PerformStep();
						// The thumbnail is the image resized by ImageResizer with an argument of
						// 10 and re-encoded as JPEG. It is also the image added to the list below.
						img = ImageResizer.Resize((Bitmap)img, 10);
						mem = new MemoryStream();
						img.Save(mem, System.Drawing.Imaging.ImageFormat.Jpeg);
						SqlManager.Parameters.Add("[_Thumb]", OleDbType.Binary).Value = mem.ToArray();
						this.tspb_ProgressBar.PerformStep();
						string remarks = "";
						// A remark is asked for only when a single file was chosen. Batch imports
						// store an empty remark.
						if (this.ofd_PicturesSelection.FileNames.Length <= 1)
						{
						
							fr_Remarks rmqWin = new fr_Remarks();
							rmqWin.Image = img;
							rmqWin.ShowDialog();
							remarks = rmqWin.Remark;
						}
                        SqlManager.Parameters.Add("[_Rmq]", OleDbType.Variant).Value = remarks;
						this.tspb_ProgressBar.PerformStep();
						// Receives the new photo id from the procedure through the ref parameter,
						// and that id becomes the list item's text.
						Object id = 0;
						SqlManager.ExecuteNonQueryProcedure(ref id);
						this.SqlManager.Parameters.Clear();
						this.il_ThumbList.Images.Add(img);
						// The item points at the image just added, which is the last one in the
						// list.
						this.lv_Thumb.Items.Add(id.ToString()).ImageIndex = il_ThumbList.Images.Count - 1;
						this.tspb_ProgressBar.PerformStep();
					}
				}
				catch (Exception excpt)
				{
					Utils.Logs.Log.Instance.Write(excpt.Message, this, Utils.Logs.LogType.Error);
					MessageBox.Show("Une erreur est survenue lors de l'ajout d'une photo.\r\n" + excpt.Message,
						"Erreur",
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);
				}
				this.lv_Thumb.LargeImageList = this.il_ThumbList;
				this.SqlManager.Close();
				this.tspb_ProgressBar.Value = 0;
				this.tspb_ProgressBar.Visible = false;
			}
		}

		/// <summary>
		/// Loads the selected photo's row by id, shows the full picture from BinPic with its
		/// Remarques text, and enables Modify and Delete.
		/// </summary>
		private void Event_ThumbSelectedItemChanged(object sender, EventArgs e)
		{
			try
			{
				if (this.lv_Thumb.SelectedItems.Count > 0)
				{
					DataSet ds = new DataSet();
                    this.SqlManager.SqlQuery = "SELECT * FROM photo WHERE id_photo = " + int.Parse(lv_Thumb.SelectedItems[0].Text);
					this.SqlManager.ExecuteSql(ref ds);
					pb_Picture.Image = new Bitmap(new System.IO.MemoryStream((Byte[])ds.Tables[0].Rows[0]["BinPic"]));
					// A null remark cannot be cast to String, so that case ends in the generic
					// error message.
					tb_Remarks.Text = (String)ds.Tables[0].Rows[0]["Remarques"];
					this.btn_PicDel.Enabled = true;
					this.btn_PicModify.Enabled = true;
				}
			}
			catch (Exception excpt)
			{
				MessageBox.Show("Une erreur est survenue!",
					"Erreur",
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
				Log.Instance.Write(excpt, this, LogType.Error);
			}
		}

		private void MenuClick_AddDate(object sender, EventArgs e)
		{
			// Inserts a blank line, today's short date and a line of equals signs, then another
			// blank line, at the caret.
			String myDate = "\r\n" + DateTime.Today.ToShortDateString() + "\r\n==============================\r\n\r\n";
			this.m_InsertAtCursorInCard(myDate);
		}

		/// <summary>
		/// Inserts a full-width line of equals signs at the caret, using the same
		/// clipboard-and-paste route as the date.
		/// </summary>
		private void MenuClick_AddSeparator(object sender, EventArgs e)
		{
			String mySeparator = "\r\n================================================================================\r\n\r\n";
			this.m_InsertAtCursorInCard(mySeparator);
		}

		/// <summary>
		/// Inserts "Age: N ans M mois" at the caret. Nothing happens when no patient is loaded.
		/// </summary>
		private void MenuClick_AddAge(object sender, EventArgs e)
		{
			if (this.vPatientManager == null)
			{
				return;
			}

			String myAge = "\r\n";
			// Whole years are the difference in calendar years, minus one if this year's birthday
			// is still ahead. Born in month 9 on day 20 and now in month 3 on day 5, fourteen
			// calendar years later, this gives 13.
			int age = DateTime.Now.Year - this.vPatientManager.DateOfBirth.Year;
			if (DateTime.Now.Month > this.vPatientManager.DateOfBirth.Month || (DateTime.Now.Month == this.vPatientManager.DateOfBirth.Month && DateTime.Now.Day >= this.vPatientManager.DateOfBirth.Day))
			{
			}
			else
			{
				age--;
			}
			myAge += "Age: " + age + " ans";
			DateTime now = DateTime.Now;
			DateTime birth = this.vPatientManager.DateOfBirth;
			// Months are the total month difference taken modulo 12, ignoring days. For the same
			// case, 12 * 14 + (3 - 9) = 162, and 162 % 12 = 6, so the text reads "Age: 13 ans 6
			// mois".
			int months = (12 * (now.Year - birth.Year)) + (now.Month - birth.Month);
			months %= 12;
			months = Math.Abs(months);
			myAge += " " + months + " mois";
			m_InsertAtCursorInCard(myAge);
		}

		/// <summary>
		/// Replaces vMacros with the dialog's list and rebuilds both macro menus. An empty or null
		/// list leaves the old menu items in place, because m_RefreshMacroMenu returns early.
		/// </summary>
		private void MenuClick_ManageMacros(object sender, EventArgs e)
		{
			try
			{
				fr_MacroSettings wFrame = new fr_MacroSettings();
				wFrame.ShowDialog();
				this.vMacros = wFrame.Macros;
				this.m_RefreshMacroMenu();
			}
			catch (Exception ex)
			{
				MessageBox.Show(string.Format("Impossible de gérer les macros!\r\n[{0}]", ex.Message),
					"Attention",
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// Finds the macro by comparing titles with the clicked item's text, so the first macro
		/// with that title wins. Its value is appended at the end of the card on a new line, not at
		/// the caret.
		/// </summary>
		private void MenuClick_Macros(object sender, EventArgs e)
		{
			ToolStripMenuItem menu = (ToolStripMenuItem)sender;
			foreach (Macro macro in this.vMacros)
			{
				if (macro.Title == menu.Text)
				{
					this.tb_FicheMed.AppendText("\r\n" + macro.Value);
					break;
				}
			}
		}

		/// <summary>
		/// Replaces the keyword groups with the dialog's result. The card is not redrawn until the
		/// highlight is refreshed.
		/// </summary>
		private void MenuClick_Highlighting(object sender, EventArgs e)
		{
			fr_HighlightSettings wFrame = new fr_HighlightSettings();
			wFrame.ShowDialog();
			this.m_KeywordItems = wFrame.KeyWordItems;
		}

		/// <summary>
		/// Works only while a patient is loaded and the card tab is selected. The text goes through
		/// the clipboard and replaces whatever the user had copied.
		/// </summary>
		private void m_InsertAtCursorInCard(String _TextToAppend)
		{
			if (this.vPatientManager == null)
			{
				return;
			}

			if (tc_General.SelectedTab == this.tab_FicheMed)
			{
				Clipboard.SetDataObject(_TextToAppend);
				// With the selection length set to zero, Paste inserts at the caret instead of
				// replacing selected text.
				this.tb_FicheMed.SelectionLength = 0;
				this.tb_FicheMed.SelectionStart -= this.tb_FicheMed.SelectionLength;
				tb_FicheMed.Paste();
			}
		}

		/// <summary>
		/// Toggles the toolbar and stores the new state in options so it is restored at the next
		/// start.
		/// </summary>
		private void MenuClick_SeekCancel(object sender, EventArgs e)
		{
			this.tsMenu_SeekCancel.Checked = !this.tsMenu_SeekCancel.Checked;
			this.ts_Menu.Visible = this.tsMenu_SeekCancel.Checked;
			this.SetIconMenus();
		}

		/// <summary>
		/// Opens the window for patients with incomplete records. The loaded patient is left
		/// untouched.
		/// </summary>
		private void MenuClick_ManagePatients(object sender, EventArgs e)
		{
			fr_ManageIncomplete wFrame = new fr_ManageIncomplete();
			wFrame.ShowDialog();
		}

		private void MenuClick_AddReput(object sender, EventArgs e)
		{
			// Création des managers
			fr_ReputationManager wFrame = new fr_ReputationManager();
			// Each Add handler gives the manager form a new empty manager in ADD mode. The form
			// itself collects and stores the values.
			wFrame.Manager = new PhoenixDLL.Class.Managers.ReputationManager();					// Ajout quelque chose de vide
			wFrame.Text = "Gestion des réputations...";											// Change le Texte de la form
			wFrame.Use = PhoenixDLL.GUI.Managers.Use.ADD;
			wFrame.ShowDialog();
		}

		private void MenuClick_AddMutuelle(object sender, EventArgs e)
		{
			// Création des managers
			fr_MutuelleManager wFrame = new fr_MutuelleManager();
			wFrame.Manager = new PhoenixDLL.Class.Managers.MutuelleManager();					// Ajout quelque chose de vide
			wFrame.Text = "Gestion des mutuelles...";											// Change le Texte de la form
			wFrame.Use = PhoenixDLL.GUI.Managers.Use.ADD;
			wFrame.ShowDialog();
		}

		private void MenuClick_AddDoctor(object sender, EventArgs e)
		{
			// Création des managers
			fr_DoctorManager wFrame = new fr_DoctorManager();
			wFrame.Manager = new PhoenixDLL.Class.Managers.DoctorManager();						// Ajout quelque chose de vide
			wFrame.Text = "Gestion des médecins...";											// Change le Texte de la form
			wFrame.Use = PhoenixDLL.GUI.Managers.Use.ADD;
			wFrame.Size = new Size(327, 381);
			wFrame.ShowDialog();
		}

		private void MenuClick_AddDrug(object sender, EventArgs e)
		{
			// Création des mangaers
			fr_DrugsManager wFrame = new fr_DrugsManager();
			wFrame.Manager = new PhoenixDLL.Class.Managers.DrugsManager();						// Ajout quelque chose de vide
			wFrame.Text = "Gestion des médicaments";											// Change le Texte de la form
			wFrame.Use = PhoenixDLL.GUI.Managers.Use.ADD;
			wFrame.ShowDialog();
		}

		private void MenuClick_AddDrugType(object sender, EventArgs e)
		{
			// Création des mangaers
			fr_DrugsTypeManager wFrame = new fr_DrugsTypeManager();
			wFrame.Manager = new PhoenixDLL.Class.Managers.DrugsTypeManager();					// Ajout quelque chose de vide
			wFrame.Use = PhoenixDLL.GUI.Managers.Use.ADD;
			wFrame.ShowDialog();
		}

		/// <summary>
		/// Opens the patient editor in ADD mode. Only an OK result loads the new patient, with
		/// today as both inscription and last-update date and an empty card.
		/// </summary>
		private void MenuClick_AddPatient(object sender, EventArgs e)
		{
			// Création des managers, les différents use sont ADD, MODIF, DELETE
			fr_PatientManager wFrame = new fr_PatientManager();
			wFrame.Use = PhoenixDLL.GUI.Managers.Use.ADD;
			wFrame.Size = new Size(wFrame.Size.Width, 600);
			wFrame.Text = "Gestion de patient...";
			wFrame.ShowDialog();

			if (wFrame.DialogResult != DialogResult.OK)
			{
				return;
			}

			wFrame.Manager.DateInscription = DateTime.Today;
			wFrame.Manager.LastUpdate = DateTime.Today;
			SetFrameOnPatientSelection(wFrame.Manager, new CardsInfo());
		}

		private void MenuClick_ModMutuelle(object sender, EventArgs e)
		{
			// Creation du seeker
			fr_MutuelleSeeker seeker = new fr_MutuelleSeeker();
			seeker.Text = "Recherche d'une mutuelle...";															// Changement de texte
			// Adding is hidden because this seeker is used here only to pick an existing mutuelle
			// to modify.
			seeker.btn_Add.Visible = false;
			DialogResult r = seeker.ShowDialog();	

			if (r == DialogResult.OK)
			{
				fr_MutuelleManager wFrame = new fr_MutuelleManager();
				wFrame.Manager = seeker.SelectedItem;
				wFrame.Text = "Modification d'une mutuelle...";
				wFrame.Use = PhoenixDLL.GUI.Managers.Use.MODIFICATION;
				wFrame.ShowDialog();
			}
		}

		private void MenuClick_ModReput(object sender, EventArgs e)
		{
			// Creation du seeker
			fr_ReputationSeeker seeker = new fr_ReputationSeeker();
			seeker.Text = "Recherche d'une réputation";															// Changement de texte
			seeker.btn_Add.Visible = false;
			DialogResult r = seeker.ShowDialog();	

			if (r == DialogResult.OK)
			{
				fr_ReputationManager wFrame = new fr_ReputationManager();
				wFrame.Manager = seeker.SelectedItem;
				wFrame.Text = "Modification d'une réputation...";
				wFrame.Use = PhoenixDLL.GUI.Managers.Use.MODIFICATION;
				wFrame.ShowDialog();
			}
		}

		private void MenuClick_ModDoctor(object sender, EventArgs e)
		{
			// Creation du seeker
			fr_DoctorSeeker seeker = new fr_DoctorSeeker();
			seeker.Text = "Recherche d'un médecin...";															// Changement de texte
			// The "no doctor" choice is hidden, so only a real doctor can be picked for editing.
			seeker.btn_NoneDoctor.Visible = false;																// On enlève le bouton Aucun médecin
			DialogResult r = seeker.ShowDialog();	

			if (r == DialogResult.OK)
			{
				fr_DoctorManager wFrame = new fr_DoctorManager();
				wFrame.Manager = seeker.SelectedItem;
				wFrame.Text = "Modification d'un médecin...";
				wFrame.Use = PhoenixDLL.GUI.Managers.Use.MODIFICATION;
				wFrame.Size = new Size(327, 381);
				wFrame.ShowDialog();
			}
		}

		private void MenuClick_ModDrug(object sender, EventArgs e)
		{
			// Creation du seeker
			fr_DrugsSeeker seeker					= new fr_DrugsSeeker();
			seeker.Text								= "Recherche de médicament...";															// Changement de texte
			DialogResult r							= seeker.ShowDialog();	

			if ( r == DialogResult.OK )
			{
				fr_DrugsManager wFrame				= new fr_DrugsManager();
				wFrame.Manager						= seeker.SelectedItem;
				wFrame.Text							= "Modification d'un médicament";
				wFrame.Use							= PhoenixDLL.GUI.Managers.Use.MODIFICATION;
				wFrame.Size							= new Size( 327, 350 );
				wFrame.ShowDialog();
			}
		}

		private void MenuClick_ModDrugType(object sender, EventArgs e)
		{
			// Creation du seeker
			fr_DrugsTypeSeeker seeker				= new fr_DrugsTypeSeeker();
			seeker.Text								= "Recherche d'un type de médicament...";															// Changement de texte
			seeker.btn_Add.Visible		= false;

			DialogResult r							= seeker.ShowDialog();	

			if ( r == DialogResult.OK )
			{
				fr_DrugsTypeManager wFrame			= new fr_DrugsTypeManager();
				wFrame.Manager						= seeker.SelectedItem;
				wFrame.Text							= "Modification d'un type de médicament";
				wFrame.Use							= PhoenixDLL.GUI.Managers.Use.MODIFICATION;
				wFrame.Size							= new Size( 327, 350 );
				wFrame.ShowDialog();
			}
		}

		/// <summary>
		/// Edits any patient picked in the seeker without making it the loaded patient. The loaded
		/// record is read again from the database the next time UpdatePatientData runs.
		/// </summary>
		private void MenuClick_ModAPatient(object sender, EventArgs e)
		{
			// Creation du seeker
			fr_PatientSeeker seeker					= new fr_PatientSeeker();
			seeker.Text								= "Recherche d'un patient...";															// Changement de texte
			DialogResult r							= seeker.ShowDialog();	

			if ( r == DialogResult.OK )
			{
				fr_PatientManager wFrame			= new fr_PatientManager();
				wFrame.Manager						= seeker.SelectedItem;
				wFrame.Text							= "Modification d'un patient...";
				wFrame.Use							= PhoenixDLL.GUI.Managers.Use.MODIFICATION;
				wFrame.Size							= new Size( wFrame.Size.Width, 600 );
				wFrame.ShowDialog();
			}
		}

		/// <summary>
		/// Picks a doctor and opens the doctor form in DELETE mode. The drug, reputation, mutuelle
		/// and drug-type handlers below follow the same seeker-then-manager pattern.
		/// </summary>
		private void MenuClick_DelDoc(object sender, EventArgs e)
		{
			fr_DoctorSeeker seeker = new fr_DoctorSeeker();
			seeker.Text = "Recherche d'un médecin...";															// Changement de texte
			seeker.btn_NoneDoctor.Visible = false;																// On enlève le bouton Aucun médecin
			DialogResult r = seeker.ShowDialog();	

			if (r == DialogResult.OK)
			{
				fr_DoctorManager wFrame = new fr_DoctorManager();
				wFrame.Text = "Suppression de ce médecin";
				wFrame.Manager = seeker.SelectedItem;
				wFrame.Use = PhoenixDLL.GUI.Managers.Use.DELETE;
				wFrame.Size = new Size(wFrame.Size.Width, 400);
				wFrame.ShowDialog();
			}
		}

		private void MenuClick_DelReput(object sender, EventArgs e)
		{
			// Creation du seeker
			fr_ReputationSeeker seeker = new fr_ReputationSeeker();
			seeker.Text = "Recherche d'une réputation...";															// Changement de texte
			DialogResult r = seeker.ShowDialog();	

			if (r == DialogResult.OK)
			{
				fr_ReputationManager wFrame = new fr_ReputationManager();
				wFrame.Text = "Suppression de cette réputation";
				wFrame.Manager = seeker.SelectedItem;
				wFrame.Use = PhoenixDLL.GUI.Managers.Use.DELETE;
				wFrame.Size = new Size(wFrame.Size.Width, 250);
				wFrame.ShowDialog();
			}
		}

		private void MenuClick_DelDrug(object sender, EventArgs e)
		{
			// Creation du seeker
			fr_DrugsSeeker seeker = new fr_DrugsSeeker();
			seeker.Text = "Recherche d'un médicament...";															// Changement de texte
			DialogResult r = seeker.ShowDialog();	

			if (r != DialogResult.OK)
			{
				return;
			}

			fr_DrugsManager wFrame = new fr_DrugsManager();
			wFrame.Text = "Suppression de ce médicament";
			wFrame.Manager = seeker.SelectedItem;
			wFrame.Use = PhoenixDLL.GUI.Managers.Use.DELETE;
			wFrame.Size = new Size(wFrame.Size.Width, 250);
			wFrame.ShowDialog();
		}

		private void MenuClick_DelMutuelle(object sender, EventArgs e)
		{
			// Creation du seeker
			fr_MutuelleSeeker seeker = new fr_MutuelleSeeker();
			seeker.Text = "Recherche d'une mutuelle";
			DialogResult r = seeker.ShowDialog();

			if (r != DialogResult.OK)
			{
				return;
			}

			fr_MutuelleManager wFrame = new fr_MutuelleManager();
			wFrame.Text = "Suppression de cette mutuelle";
			wFrame.Manager = seeker.SelectedItem;
			wFrame.Use = PhoenixDLL.GUI.Managers.Use.DELETE;
			wFrame.Size = new Size(wFrame.Size.Width, 250);
			wFrame.ShowDialog();
		}

		private void MenuClick_DelDrugType(object sender, EventArgs e)
		{
			// Creation du seeker
			fr_DrugsTypeSeeker seeker = new fr_DrugsTypeSeeker();
			seeker.Text = "Recherche d'un type de médicament...";
			DialogResult r = seeker.ShowDialog();

			if (r != DialogResult.OK)
			{
				return;
			}

			fr_DrugsTypeManager wFrame = new fr_DrugsTypeManager();
			wFrame.Text = "Suppression de ce type de médicament";
			wFrame.Manager = seeker.SelectedItem;
			wFrame.Use = PhoenixDLL.GUI.Managers.Use.DELETE;
			wFrame.Size = new Size(wFrame.Size.Width, 250);
			wFrame.ShowDialog();
		}

		#region Private Methods
		/// <summary>
		/// Builds two parallel items per macro, one for the toolbar split button and one for the
		/// Format menu, named MenuItem1 to MenuItemN. Both route to MenuClick_Macros, which looks
		/// the macro up by its text.
		/// </summary>
		private void m_RefreshMacroMenu()
		{
			if (this.vMacros == null || this.vMacros.Length == 0)
			{
				return;
			}
			this.tssb_Macro.DropDownItems.Clear();
			this.tsMenu_Macro.DropDownItems.Clear();
			int i = 0;

			foreach (Macro macro in this.vMacros)
			{
				ToolStripMenuItem wSplitChild = new ToolStripMenuItem();
				ToolStripMenuItem wMenuChild = new ToolStripMenuItem();
				wSplitChild.Name = "MenuItem" + (++i).ToString();
				wMenuChild.Name = wSplitChild.Name;
				wSplitChild.Text = macro.Title;
				wMenuChild.Text = macro.Title;
				wSplitChild.Click += new EventHandler(this.MenuClick_Macros);
				wMenuChild.Click += new EventHandler(this.MenuClick_Macros);
				this.tssb_Macro.DropDownItems.Add(wSplitChild);
				this.tsMenu_Macro.DropDownItems.Add(wMenuChild);
			}
		}

		/// <summary>
		/// Writes the card through the UPDATE_FicheMedicale procedure and returns true on success.
		/// Any failure, including having no selected patient, is shown and logged here and becomes
		/// false, so callers never receive the exception.
		/// </summary>
		protected bool UpdateCards()
		{
			try
			{
				if (vPatientManager.IDPatient > 0)
				{

					// OleDb binds procedure parameters by position, so the order of the Add calls
					// has to match the procedure's parameter order.
					this.SqlManager.PrepareProcedure("UPDATE_FicheMedicale");

					this.SqlManager.Parameters.Add("_ID", OleDbType.Integer).Value = this.vPatientManager.IDPatient;
					SqlManager.Parameters.Add("_FicheMedicale", OleDbType.Variant).Value = this.tb_FicheMed.Text;
					// Every card field other than the main one is overwritten with an empty string
					// on each save.
					SqlManager.Parameters.Add("_Biodynamics", OleDbType.Variant).Value = "";
					SqlManager.Parameters.Add("_HE", OleDbType.Variant).Value = "";
					SqlManager.Parameters.Add("_Kinergetique", OleDbType.Variant).Value = "";
					SqlManager.Parameters.Add("_FICHE_SUPPL_1", OleDbType.Variant).Value = "";
					SqlManager.Parameters.Add("_FICHE_SUPPL_2", OleDbType.Variant).Value = "";
					SqlManager.Parameters.Add("_FICHE_SUPPL_3", OleDbType.Variant).Value = "";
					SqlManager.Parameters.Add("_FICHE_SUPPL_4", OleDbType.Variant).Value = "";
					SqlManager.Parameters.Add("_MAJ", OleDbType.Date).Value = DateTime.Now;
					this.SqlManager.ExecuteNonQueryProcedure();

					return true;
				}
				else
				{
					// Thrown and then caught by the catch below, so a missing patient also yields
					// false.
					throw new NotSelectedException("Aucun patient de selectionné");
				}
			}
			catch (Exception excpt)
			{
				MessageBox.Show("Une erreur est survenue lors de la mise à jour des fiches médicales!",
					"Erreur",
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
				Utils.Logs.Log.Instance.Write(excpt, this, Utils.Logs.LogType.Error);
				return false;
			}
		}

		protected void SetTabs()
		{

		}

		protected void SetIconMenus()
		{
			PataMenu pataMenu					= Options.Instance.PataMenu;
			// Reads the toolbar settings, updates the visibility flag, and writes the value back
			// through the PataMenu setter.
			pataMenu.SeekCancelVisible						= this.tsMenu_SeekCancel.Checked;
			Options.Instance.PataMenu			= pataMenu;
		}

		#endregion

		#region Private Methods

        /// <summary>
        /// Shows a message when no patient is loaded. vIsSaved is set and the status date updated
        /// only when UpdateCards succeeds, so a failed write leaves the card flagged unsaved.
        /// </summary>
        private void SaveCards()
        {
            try
            {
                if (vPatientManager != null)
                {
                    if (UpdateCards())
                    {
                        vIsSaved = true;
                        tssl_Updated.Text = "Dernière maj: " + DateTime.Now.ToShortDateString();
                        MessageBox.Show("Enregistrement effectué", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    MessageBox.Show("Veuillez selectionnner un patient avant d'enregistrer!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (PhoenixDLL.Class.Exceptions.NotSelectedException ex)
            {
                MessageBox.Show(ex.Message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

		private void SetToolStrips()
		{
			this.ts_Menu.ImageScalingSize = Options.Instance.MenuImageScalingSize;
			// The two fixed-size separators take the icon scaling size so that their height
			// matches the icons.
			this.tss_Sep1.Size = Options.Instance.MenuImageScalingSize;
			this.tss_Sep2.Size = Options.Instance.MenuImageScalingSize;
			this.ts_Menu.AutoSize = true;
		}

		private void FillWithPrescription()
		{
			try
			{
				// Builds its own OleDb helper for each call instead of using the shared
				// SqlManager.
				OleDbSql wSqlManager = new OleDbSql(Options.Instance.Path);
				wSqlManager.PrepareProcedure("SELECT_PrescriptionOnPatient");
				wSqlManager.Parameters.Add("[_ID]", OleDbType.Integer).Value = this.vPatientManager.IDPatient;
				DataSet wDataSet = new DataSet();
				wSqlManager.ExecuteSqlProcedure(ref wDataSet);
				this.dgv_Prescription.DataSource = wDataSet.Tables[0];

				// Mise en place des colonnes pour l'aide visuelle de l'utilisateur
				for (int i = 0; i < this.dgv_Prescription.Columns.Count; i++)
				{
					// Every column is hidden first, and then only Nom, p.Rmq and Date_P are shown,
					// in that order. id_Prescription stays hidden but is still read by the modify
					// and delete handlers.
					this.dgv_Prescription.Columns[i].Visible = false;
				}

				this.dgv_Prescription.Columns["Nom"].Visible = true;
				this.dgv_Prescription.Columns["Nom"].HeaderText = "Médicament";
				this.dgv_Prescription.Columns["Nom"].DisplayIndex = 0;

				this.dgv_Prescription.Columns["p.Rmq"].Visible = true;
				this.dgv_Prescription.Columns["p.Rmq"].HeaderText = "Remarques";
				this.dgv_Prescription.Columns["p.Rmq"].DisplayIndex = 1;

				this.dgv_Prescription.Columns["Date_P"].Visible = true;
				this.dgv_Prescription.Columns["Date_P"].HeaderText = "Date de prescription";
				this.dgv_Prescription.Columns["Date_P"].DisplayIndex = 2;
				// Rows are sorted by prescription date, oldest first. A missing column name
				// throws, and the catch shows it as a warning.
				this.dgv_Prescription.Sort(this.dgv_Prescription.Columns["Date_P"], ListSortDirection.Ascending);
			}
			catch (Exception excpt)
			{
				MessageBox.Show(excpt.Message,
					"Exclamation",
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
			}
		}

        /// <summary>
        /// Reloads the patient from the database by id, replacing the held object, and builds a new
        /// time card manager. It then sets the appointment, debt and missed-meeting indicators and,
        /// after loading, checks whether the photo count changed.
        /// </summary>
        private void UpdatePatientData()
        {
            try
            {
                if (this.vPatientManager == null)
                {
                    this.tssl_HasRdv.Text       = "";
                    this.tssl_HasRdv.BackColor  = SystemColors.Control;
                    return;
                }
                this.vPatientManager = PatientManager.Create(this.vPatientManager.IDPatient);
                this.vTimeCardManager = new TimeCardManager(this.vPatientManager);
                if (this.vTimeCardManager.HasRendezVous)
                {
                    this.tssl_HasRdv.Text               = "Rendez-vous aujourd'hui!";
                    this.tssl_HasRdv.BackColor          = Color.Red;
                    this.tsb_Today.Visible              = true;
                    this.tsMenu_Today.Visible           = true;
                    this.tss_Separator.Visible          = true;
                }
                else
                {
                    this.tssl_HasRdv.Text               = "";
                    this.tssl_HasRdv.BackColor          = SystemColors.Control;
                    this.tsb_Today.Visible              = false;
                    this.tsMenu_Today.Visible           = false;
                    this.tss_Separator.Visible          = false;
                }

                // tss_Separator is set by both tests, and this one runs last, so in the end the
                // separator is visible only when the debt is not zero.
                if (this.vTimeCardManager.PatientManager.Debt == 0)
                {
                    this.tsMenu_Debt.Visible            = false;
                    this.tsb_Debt.Visible               = false;
                    this.tss_Separator.Visible          = false;
                }
                else
                {
                    this.tsb_Debt.Visible               = true;
                    this.tsMenu_Debt.Visible            = true;
                    this.tss_Separator.Visible          = true;
                }
            }
            catch (Exception excpt)
            {
                Log.Instance.Write(excpt, this, LogType.Error);
            }
            // Builds "Dette : <amount> <money sign>", and the text is blanked when the debt is
            // zero.
            this.tssl_Debt.Text                         = "Dette : " + this.vTimeCardManager.PatientManager.Debt + " " + Options.Instance.MoneySign;
            if (this.vTimeCardManager.PatientManager.Debt == 0)
            {
                this.tssl_Debt.Text                     = "";
            }

            // The missed-meeting dropdown appears only when the count is above zero, and its
            // caption shows that count.
            int iMissedMeetings                         = this.vTimeCardManager.MissedMeetings;
            if (iMissedMeetings <= 0)
            {
                this.tssddb_MissedMeeting.Visible       = false;
            }
            else
            {
                this.tssddb_MissedMeeting.Visible       = true;
                this.tssddb_MissedMeeting.Text          = iMissedMeetings + " rendez-vous manqué(s)";
            }

			#region Refresh picture
			if (!this.vIsLoading)
			{
				// An X coordinate of 9999 means the photo panel is parked off screen, so a recount
				// is done only while photos are on display.
				if (this.tlp_GeneralPics.Location.X != 9999)
				{
					// Compares the database photo count for the patient with the number of
					// thumbnails on display.
					this.SqlManager.SqlQuery = "SELECT COUNT(*) FROM photo WHERE id_patient = " + this.vPatientManager.IDPatient + ";";
					int iActualPicNumber = (int)this.SqlManager.ExecuteScalar();
					if (iActualPicNumber != this.lv_Thumb.Items.Count)
					{
						DialogResult dr = MessageBox.Show("Il y a eu modification des photos du patient. Voulez-vous recharger les photos?",
							"Attention!",
							MessageBoxButtons.YesNo,
							MessageBoxIcon.Information);
						// No leaves the old thumbnails hidden behind the wait label with a message
						// saying they changed elsewhere, and Yes reloads them.
						if (dr == DialogResult.No)
						{
							this.lbl_WaitMessage.Dock = DockStyle.None;
							this.tlp_GeneralPics.Dock = DockStyle.None;
							this.lbl_WaitMessage.Location = new Point(0, 0);
							this.tlp_GeneralPics.Location = new Point(9999, 9999);
							this.lbl_WaitMessage.Dock = DockStyle.Fill;
							this.lbl_WaitMessage.Text = "Les photos de ce patient on été modifiées ailleur!";
						}
						if (dr == DialogResult.Yes)
						{
							this.RefreshPics();
						}
					}
				}
			}
			#endregion
		}

		/// <summary>
		/// Loads a patient into the window. Menus and toolbar items are enabled, the card text is
		/// set, undo state is kept and the text is coloured. Then patient data, prescriptions and
		/// photos are refreshed.
		/// </summary>
		private void SetFrameOnPatientSelection(PatientManager _SelectedItem, CardsInfo _CardsInfo)
		{
			this.tssl_Name.Text = _SelectedItem.Surname + " " + _SelectedItem.FamillyName;
			this.tssl_Updated.Text = "Dernière màj: " + _SelectedItem.LastUpdate.ToShortDateString();

			tsMenu_Macro.Enabled = true;
			tsMenu_Modification.Enabled = true;
			tsMenu_Modification.Text = "&Modification de " + this.tssl_Name.Text;
			tsMenu_Supprimer.Enabled = true;
			tsMenu_Supprimer.Text = "&Suppression de " + this.tssl_Name.Text;
			tsMenu_Previous.Enabled = true;
			tsb_Cancel.Enabled = true;
			btn_AddPrescription.Enabled = true;
			tsm_ManagePresc.Enabled = true;

			this.tsb_ManagePresc.Visible = true;
			this.tsb_AddAge.Visible = true;
			this.tssb_Macro.Visible = true;
			this.tsb_Separator.Visible = true;
			this.tsb_Date.Visible = true;

			if (Utils.Misc.Mailer.IsValid(_SelectedItem.Mail))
			{
				this.tsb_SendMail.Visible = true;
			}
			else
			{
				this.tsb_SendMail.Visible = false;
			}

			// The manager is stored before UpdateAge and UpdatePatientData, which both read it.
			vPatientManager = _SelectedItem;

			tb_FicheMed.Text = _CardsInfo.Cards;

			// The loaded text is kept for MenuClick_Previous before colouring changes the box.
			this.vPreviousState[5] = _CardsInfo.Cards;
			this.m_Highlight(_CardsInfo.Cards);
			this.UpdateAge();
			// Typing right after loading starts a new word at the end of the text.
			this.m_StartIdx = this.tb_FicheMed.Text.Length;
			
			// Resets the typing style so new text starts black and regular, whatever colour the
			// last token had.
			tb_FicheMed.SelectionColor = Color.Black;
			tb_FicheMed.SelectionFont = new Font("Courier New", 10.0F, FontStyle.Regular);

			this.pb_Picture.Image = null;
			// The previous patient's thumbnails are cleared before the new ones load.
			this.il_ThumbList.Images.Clear();
			this.btn_PicDel.Enabled = false;
			this.btn_PicModify.Enabled = false;

			// The photo panel stays hidden behind "Recherche en cours..." while the pictures are
			// looked up.
			this.tlp_GeneralPics.Dock = DockStyle.None;
			this.tlp_GeneralPics.Location = new Point(9999, 9999);
			this.lbl_WaitMessage.Location = new Point(0, 0);
			this.lbl_WaitMessage.Dock = DockStyle.Fill;
			this.lbl_WaitMessage.Text = "Recherche en cours...";

			this.UpdatePatientData();
			this.FillWithPrescription();
			this.RefreshPics();
		}

		/// <summary>
		/// Sets the status-bar age in whole years, computed as in MenuClick_AddAge, and falls back
		/// to total months when the years come to zero or less.
		/// </summary>
		private void UpdateAge()
		{
			int age = DateTime.Now.Year - vPatientManager.DateOfBirth.Year;
			if (DateTime.Now.Month > vPatientManager.DateOfBirth.Month || (DateTime.Now.Month == vPatientManager.DateOfBirth.Month && DateTime.Now.Day >= vPatientManager.DateOfBirth.Day))
			{
			}
			else
			{
				age--;
			}
			if (age > 0)
			{
				this.tssl_Age.Text = "Age: " + age + " ans";
			}
			else
			{
				DateTime now = DateTime.Now;
				DateTime birth = vPatientManager.DateOfBirth;
				// Total month difference ignoring days. Born in month 11 and now in month 3 of the
				// next calendar year gives 0 years and 12 * 1 + (3 - 11) = 4, shown as "Age: 4
				// mois".
				int months = (12 * (now.Year - birth.Year)) + (now.Month - birth.Month);
				months = Math.Abs(months);
				this.tssl_Age.Text = "Age: " + months + " mois";
			}
		}

		private void RefreshPics()
		{
			this.pb_Picture.Image = null;
			this.btn_PicDel.Enabled = false;
			// Clears the thumbnails and images before the lookup starts.
			this.lv_Thumb.Clear();
			this.il_ThumbList.Images.Clear();
			SeekPics SeekPictures = new SeekPics();
			SeekPictures.Patient = this.vPatientManager;
			SeekPictures.Frame = this;
			// SeekPics.Process runs on a separate named thread and receives the patient and this
			// form, so the UI thread is not blocked while pictures load.
			Thread PictureThread = new Thread(new ThreadStart(SeekPictures.Process));
			PictureThread.Name = "Picture thread";
			PictureThread.Start();
		}

		// keyboard
		private void m_Highlight(String _TextToHighlight)
		{
			// Redraws the whole card. The text is cleared, split into tokens, and each token is
			// inserted at the caret with keyword styling, after which the caret goes back to its
			// old offset. Each insertion raises TextChanged.
			try
			{
				int rememberCursorPos	= tb_FicheMed.SelectionStart;
				tb_FicheMed.Text		= "";

				#region Regex initialization
				// The four separators are capture groups, so Regex.Split keeps each one as its
				// own element and joining the elements gives the text back. For example, "a (b)"
				// splits into "a", " ", "", "(", "b", ")", "".
				Regex Reg = new Regex(@"(\n)|( )|(\()|(\))");
				#endregion

				#region Regex splitting
				string[] tokens = Reg.Split(_TextToHighlight);
				#endregion

				#region Highlight text
				// Each token starts in black regular, and the keyword groups may then override
				// that.
				for (int i = 0; i < tokens.Length; i++)
				{
					tb_FicheMed.SelectionColor = Color.Black;
					tb_FicheMed.SelectionFont = new Font("Courier New", 10.0F, FontStyle.Regular);
					Color wTokenColor = Color.Black;
					FontStyle wTokenStyle = FontStyle.Regular;

					
					// The break only leaves the word loop, so later groups are still checked. A
					// token listed in two groups ends up with the colour of the last matching
					// group.
					foreach (KeywordItem key in this.m_KeywordItems)
					{
						Color wColor = Color.FromName(key.Color);
						string[] words = Regex.Split(key.Keywords, " ");
						foreach (string word in words)
						{
							// Keywords match tokens without regard to case.
							if (word.ToLower() == tokens[i].ToLower())
							{
								tb_FicheMed.SelectionColor = wColor;
								tb_FicheMed.SelectionFont = new Font("Courier New", 10.0F, FontStyle.Bold);
								wTokenColor = wColor;
								wTokenStyle = FontStyle.Bold;
								break;
							}
						}
					}
					
					// Inserting at the caret moves the caret past the new token, which is why the
					// selection is moved back by the token length to style it.
					tb_FicheMed.SelectedText = tokens[i];
					// Mono does not style text inserted at an empty selection, so the inserted token is styled afterwards.
					tb_FicheMed.Select(tb_FicheMed.SelectionStart - tokens[i].Length, tokens[i].Length);
					tb_FicheMed.SelectionColor = wTokenColor;
					tb_FicheMed.SelectionFont = new Font("Courier New", 10.0F, wTokenStyle);
					tb_FicheMed.Select(tb_FicheMed.SelectionStart + tokens[i].Length, 0);
				}
				#endregion

				tb_FicheMed.SelectedText = "";
				// Puts the caret back at the offset it had before the redraw.
				tb_FicheMed.Select(rememberCursorPos, 0);
			}
			catch (Exception ex)
			{
				Log.Instance.Write(ex, this, LogType.Error);
			}
		}

		private void m_HighlightWord(String _WordToParse)
		{
			// Sets the style of the current selection, which tb_FicheMed_KeyUp has set to the
			// finished word. The first matching keyword applies its colour in bold and returns,
			// and each mismatch resets the style to black regular. Empty keyword entries are
			// skipped.
			foreach (KeywordItem key in this.m_KeywordItems)
			{
				string[] words = Regex.Split(key.Keywords, " ");
				foreach (string word in words)
				{
					if (word != "" && Utils.Misc.TextManager.Alphanumeric(_WordToParse).ToLower() == word.ToLower())
					{
						tb_FicheMed.SelectionColor = Color.FromName(key.Color);
						tb_FicheMed.SelectionFont = new Font("Courier New", 10.0F, FontStyle.Bold);
						return;
					}
					tb_FicheMed.SelectionColor = Color.Black;
					tb_FicheMed.SelectionFont = new Font("Courier New", 10.0F, FontStyle.Regular);
				}
			}
		}

		private bool m_IsWordSeparator(Keys _KeyChar)
		{
			// Only Space and Enter end a word. Punctuation does not trigger colouring.
			if (_KeyChar == Keys.Space || _KeyChar == Keys.Return)
			{
				return true;
			}

			return false;
		}

		private void tb_FicheMed_KeyUp(object sender, KeyEventArgs e)
		{
			// While the caret sits before the word start, every key release is counted, arrow keys
			// included. That count later stands in for the word length.
			if (this.tb_FicheMed.SelectionStart - this.m_StartIdx < 0)
			{
				++this.m_InsertLength;
			}

			// On a separator, the span from the word start to the caret is styled and a new word
			// starts at the caret.
			if (this.m_IsWordSeparator(e.KeyCode))
			{
				// Starting at 10 and typing "pain" then Space leaves the caret at 15, so five
				// characters, the word and its space, are selected and styled.
				int length = this.tb_FicheMed.SelectionStart - this.m_StartIdx;
				int store = this.tb_FicheMed.SelectionStart;
				// When the caret is before the start, the counted key releases give the length and
				// the start moves back by that many characters before the span is selected.
				if (length < 0)
				{
					length = this.m_InsertLength;
					this.m_StartIdx -= length;
					this.m_InsertLength = 0;
				}
				this.tb_FicheMed.Select(this.m_StartIdx, length);
				String word = this.tb_FicheMed.SelectedText;
				this.m_HighlightWord(word);
				this.tb_FicheMed.SelectionStart = store;
				// The next word starts where the caret was, and the selection collapses so typing
				// continues there.
				this.m_StartIdx = this.tb_FicheMed.SelectionStart;
                this.tb_FicheMed.Select(this.m_StartIdx, 0);
			}
		}

		private void tb_FicheMed_MouseClick(object sender, MouseEventArgs e)
		{
			// Clicking anywhere makes the clicked caret position the start of the next word.
			this.m_StartIdx = this.tb_FicheMed.SelectionStart;
		}

		private void tb_FicheMed_MouseClick_1(object sender, MouseEventArgs e)
		{
			// Clicking resets the typing style to black regular, so text typed after clicking
			// inside a coloured word is not coloured.
			this.tb_FicheMed.SelectionColor = Color.Black;
			this.tb_FicheMed.SelectionFont = new Font("Courier New", 10.0F, FontStyle.Regular);
		}

		#endregion

		#region Test Sub

		// Recherche de medecin
		private void MenuClick_DoctorSeeking(object sender, EventArgs e)
		{
			// Items from here down belong to the Debug menu, which starts hidden. They only open
			// seekers or show messages.
			PhoenixDLL.GUI.Seekers.fr_DoctorSeeker wFrame = new PhoenixDLL.GUI.Seekers.fr_DoctorSeeker();
			wFrame.ShowDialog();
		}

		// Recherche de reputation
		private void MenuClick_Reputation(object sender, EventArgs e)
		{
			// Shows the chosen reputation's ToString when the seeker returns OK.
			PhoenixDLL.GUI.Seekers.fr_ReputationSeeker wFrame = new PhoenixDLL.GUI.Seekers.fr_ReputationSeeker();
			DialogResult r = wFrame.ShowDialog();
			if (r == DialogResult.OK)
			{
				MessageBox.Show(wFrame.SelectedItem.ToString());
			}
		
		}

		// Recherche d'honoraire
		private void MenuClick_Honoraire(object sender, EventArgs e)
		{
			PhoenixDLL.GUI.Seekers.fr_MutuelleSeeker wFrame = new PhoenixDLL.GUI.Seekers.fr_MutuelleSeeker();
			DialogResult r = wFrame.ShowDialog();
			if (r == DialogResult.OK)
			{
				MessageBox.Show(wFrame.SelectedItem.ToString());
			}
		}

		// Photos
		private void MenuClick_Photos(object sender, EventArgs e)
		{
			// Only shows a message. The photo entry in this menu opens no dialog.
			MessageBox.Show("Non, il n'y a plus de menu d'ajout de photo dans le mode DEBUG!",
				"Debug Folie",
				MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		// Voir les menus photos
		private void MenuClick_ViewPicture(object sender, EventArgs e)
		{
			MessageBox.Show("Non, il n'y a plus de menu d'ajout de photo dans le mode DEBUG!",
				"Debug Folie",
				MessageBoxButtons.OK,
				MessageBoxIcon.Information);
		}

		// New PatientSeeker
		private void MenuClick_NewPatientSeeker(object sender, EventArgs e)
		{
			// Opens the seeker without using its result.
			fr_PatientSeeker wFrame = new fr_PatientSeeker();
			wFrame.ShowDialog();
		}

		// New DoctorSeeker
		private void MenuClick_NewDoctorSeeker(object sender, EventArgs e)
		{
			fr_DoctorSeeker wFrame = new fr_DoctorSeeker();
			wFrame.ShowDialog();
		}

		// New TypeMedicamentSeeker
		private void MenuClick_NewTypeDrugSeeker(object sender, EventArgs e)
		{
			fr_DrugsTypeSeeker wFrame = new fr_DrugsTypeSeeker();
			wFrame.ShowDialog();
		}

		// New MutuelleSeeker
		private void MenuClick_NewMutuelle(object sender, EventArgs e)
		{
			fr_MutuelleSeeker wFrame = new fr_MutuelleSeeker();
			wFrame.ShowDialog();
		}

		// New ReputationSeeker
		private void MenuClick_NewReputation(object sender, EventArgs e)
		{
			fr_ReputationSeeker wFrame = new fr_ReputationSeeker();
			wFrame.ShowDialog();
		}

		// New DrugSeeker
		private void MenuClick_SeekDrugs(object sender, EventArgs e)
		{
			fr_DrugsSeeker wFrame = new fr_DrugsSeeker();
			wFrame.ShowDialog();
		}
		#endregion

		private void MenuClick_LongTextEditor_Click(object sender, EventArgs e)
		{
			// Debug check of the long-text editor. Only an OK result shows the chosen text and
			// font.
			fr_LongTextEditor wFrame = new fr_LongTextEditor();
			DialogResult wDialogRes = wFrame.ShowDialog();
			if (wDialogRes != DialogResult.OK)
			{
				return;
			}
            // The message box shows the editor's SelectedText and the ToString of its
            // SelectedFont.
            MessageBox.Show("Txt: " + wFrame.SelectedText + "\r\nFont: " + wFrame.SelectedFont.ToString());
		}
		#endregion

    }
}

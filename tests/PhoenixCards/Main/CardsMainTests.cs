/*
 * Drives the patient card window against a new database for each test. The constructor creates
 * that database, points the Options singleton at it, adds one patient aged 30 years and 2 months,
 * and writes a medical record through a stored procedure. It then opens fr_Main. Tests call the
 * window's private handlers and fields through reflection. Dialogs that block the calling thread
 * are answered by timers, which have to be registered before the call that opens them. Dispose
 * closes the window and restores the two XML files that the constructor saved and deleted.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PhoenixCards.GUI;
using PhoenixCards.Presenter;
using PhoenixDLL.Class;
using PhoenixDLL.Class.Managers;
using PhoenixDLL.GUI.Seekers;
using PhoenixPics;
using Utils.DataBase;
using Utils.Misc;
using Xunit;

namespace Tests.PhoenixCards.Main
{
	/// <summary>
	/// The patient card window on a fresh database, driven through its own handlers; the dialogs
	/// they open are answered once shown. Keywords.xml and Macros.xml beside the program are put
	/// back afterwards.
	/// </summary>
	[Collection("Database")]
	public class CardsMainTests : IDisposable
	{
		/// <summary>
		/// Every test starts without these two files. Index 0 is the keywords file, which
		/// TheRecordLoadsWhenTheKeywordsFailedToLoad fills with text that is not XML.
		/// </summary>
		static readonly string[] Files = { ApplicationPath.CommandPath + "\\Keywords.xml", ApplicationPath.CommandPath + "\\Macros.xml" };
		/// <summary>
		/// Null means the file did not exist, so Dispose leaves it deleted rather than writing it
		/// back.
		/// </summary>
		readonly string[] vSaved = new string[2];
		/// <summary>
		/// xUnit makes a new instance for each test, so this initializer gives each test its own
		/// database file.
		/// </summary>
		readonly string vPath = TestDatabase.Create();
		readonly int vID;
		readonly fr_Main vMain;

		public CardsMainTests()
		{
			for (int i = 0; i < Files.Length; i++)
			{
				vSaved[i] = File.Exists(Files[i]) ? File.ReadAllText(Files[i]) : null;
				File.Delete(Files[i]);
			}
			// This is set before the patient is added and before the window is made, because
			// neither is given a path of its own.
			Options.Instance.Path = vPath;
			// The date of birth is 30 years and 2 months before today. The card therefore reads
			// "Age: 30 ans", and the age inserted at the caret reads "Age: 30 ans 2 mois".
			PatientManager patient = new PatientManager { FamillyName = "Martin", Surname = "Paul", DateOfBirth = DateTime.Today.AddYears(-30).AddMonths(-2) };
			patient.Add();
			vID = patient.IDPatient;
			OleDbSql sql = new OleDbSql(vPath);
			// OLE DB binds parameters by position, so they must be added in the procedure's order.
			// The record text is the one the tests look for, the other record fields are left
			// empty, and _MAJ is the date the status bar shows.
			sql.PrepareProcedure("UPDATE_FicheMedicale");
			sql.Parameters.Add("_ID", System.Data.OleDb.OleDbType.Integer).Value = vID;
			sql.Parameters.Add("_FicheMedicale", System.Data.OleDb.OleDbType.Variant).Value = "Douleur lombaire depuis mars";
			foreach (string name in new[] { "_Biodynamics", "_HE", "_Kinergetique", "_FICHE_SUPPL_1", "_FICHE_SUPPL_2", "_FICHE_SUPPL_3", "_FICHE_SUPPL_4" })
				sql.Parameters.Add(name, System.Data.OleDb.OleDbType.Variant).Value = "";
			sql.Parameters.Add("_MAJ", System.Data.OleDb.OleDbType.Date).Value = new DateTime(2024, 5, 6);
			sql.ExecuteNonQueryProcedure();

			vMain = new fr_Main();
			vMain.Show();
			// Lets messages queued by showing the window be handled before a test begins.
			Application.DoEvents();
		}

		public void Dispose()
		{
			vMain.Dispose();
			for (int i = 0; i < Files.Length; i++)
			{
				// The file is deleted first, so one written during the test does not survive when
				// none existed before.
				File.Delete(Files[i]);
				if (vSaved[i] != null)
					File.WriteAllText(Files[i], vSaved[i]);
			}
		}

		/// <summary>
		/// Walks up the base types because GetField never returns a private field declared on a
		/// base class. Throws MissingFieldException when no type in the chain has the field.
		/// </summary>
		static T Get<T>(object o, string name)
		{
			for (Type t = o.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
				if (f != null)
					return (T)f.GetValue(o);
			}
			throw new MissingFieldException(name);
		}

		static object Call(object o, string name, params object[] args)
		{
			// Looks the method up by name alone, so an overloaded name throws
			// AmbiguousMatchException. An exception raised inside the handler arrives wrapped in
			// TargetInvocationException.
			return o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
		}

		/// <summary>Runs a menu handler of fr_Main as its menu item would.</summary>
		void Menu(string handler)
		{
			Call(vMain, handler, vMain, EventArgs.Empty);
		}

		/// <summary>Once a visible form of type T is open, answers it with the action.</summary>
		static void When<T>(Action<T> answer, Func<T, bool> ready = null) where T : Form
		{
			// A WinForms timer ticks only while messages are pumped, that is, inside the modal
			// loop of the dialog being waited for or during DoEvents. If no form ever matches, the
			// timer keeps ticking.
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms)
				{
					// The ready test separates forms of the same type, such as message boxes told
					// apart by their caption.
					if (form is T found && found.Visible && (ready == null || ready(found)))
					{
						// The timer is disposed before answering, so a message loop that the
						// answer itself runs cannot fire it a second time.
						timer.Dispose();
						answer(found);
						return;
					}
				}
			};
			timer.Start();
		}

		static void Click(Form form, string button)
		{
			Get<Button>(form, button).PerformClick();
		}

		/// <summary>Seeks the test patient as a user would: the menu, then a double click on its row.</summary>
		void LoadPatient()
		{
			When<fr_PatientSeeker>(seeker =>
			{
				// The fresh database holds one patient, so row 0 is the test patient.
				Get<DataGridView>(seeker, "dgv_Results").Rows[0].Selected = true;
				Call(seeker, "ExecuteDoubleClick");
			});
			Menu("MenuClick_SeekPatient");
			Application.DoEvents();
		}

		RichTextBox Record
		{
			get { return Get<RichTextBox>(vMain, "tb_FicheMed"); }
		}

		string Status(string label)
		{
			return Get<ToolStripStatusLabel>(vMain, label).Text;
		}

		[Fact]
		public void SeekingAPatientLoadsTheCard()
		{
			Assert.Equal("Séléctionnez un patient!", Get<Label>(vMain, "lbl_WaitMessage").Text);
			LoadPatient();

			Assert.Equal("Douleur lombaire depuis mars", Record.Text.TrimEnd());
			Assert.Equal("Paul MARTIN", Status("tssl_Name"));
			Assert.Equal("Age: 30 ans", Status("tssl_Age"));
			Assert.Equal("Dernière màj: " + new DateTime(2024, 5, 6).ToShortDateString(), Status("tssl_Updated"));
			// The delete menu item becomes enabled only once a patient is loaded.
			Assert.True(Get<ToolStripMenuItem>(vMain, "tsMenu_Supprimer").Enabled);
		}

		[Fact]
		public void SavingTheCardWritesTheRecordBack()
		{
			LoadPatient();
			Record.Text = "Revu le " + DateTime.Today.ToShortDateString();

			// UpdateCards returns whether the save succeeded.
			Assert.True((bool)Call(vMain, "UpdateCards"));
			DataRow row = TestDatabase.Query(vPath, "SELECT FicheMedicale, Derniere_MAJ FROM Patient WHERE id_Patient = ?", vID).Rows[0];
			Assert.Equal(Record.Text, row[0]);
			// Saving also sets the last-update date to today.
			Assert.Equal(DateTime.Today, ((DateTime)row[1]).Date);
		}

		[Fact]
		public void AFailedSaveOnClosingKeepsTheWindowOpen()
		{
			LoadPatient();
			Record.Text = "Revu (dos)";
			// Removing this saved query makes the save on closing fail, so an error box is
			// expected.
			TestDatabase.Query(vPath, "DELETE FROM SavedQueries WHERE Name = ?", "UPDATE_FicheMedicale");
			// Both timers are registered before Close. Closing first asks whether to save
			// ("Attention", answered Yes), and the failed save then shows "Erreur".
			When<Form>(question => question.DialogResult = DialogResult.Yes, form => form.Text == "Attention");
			When<Form>(error => error.DialogResult = DialogResult.OK, form => form.Text == "Erreur");
			vMain.Close();

			// The failed save cancels the close, so the window stays undisposed and keeps the
			// edited text.
			Assert.False(vMain.IsDisposed);
			Assert.Equal("Revu (dos)", Record.Text);
		}

		[Fact]
		public void TheRecordLoadsWhenTheKeywordsFailedToLoad()
		{
			File.WriteAllText(Files[0], "Highlight");
			When<Form>(warning => warning.DialogResult = DialogResult.OK, form => form.Text == "Attention");
			// The load handler runs again so that it reads the broken keywords file, and the
			// warning it raises is answered OK.
			Call(vMain, "Event_FrameLoad", vMain, EventArgs.Empty);
			LoadPatient();

			Assert.Equal("Douleur lombaire depuis mars", Record.Text.TrimEnd());
		}

		[Fact]
		public void AddingAPictureStoresItWithItsThumbnail()
		{
			string picture = Path.Combine(Path.GetTempPath(), "phx_" + Guid.NewGuid().ToString("N") + ".png");
			using (Bitmap bitmap = new Bitmap(300, 200))
				bitmap.Save(picture);
			LoadPatient();
			// The dialog's private form and controls are reached by reflection. The ready test
			// matches that form only, so the answer fills in the file name and clicks Open.
			OpenFileDialog dialog = Get<OpenFileDialog>(vMain, "ofd_PicturesSelection");
			When<Form>(form =>
			{
				Get<ComboBox>(dialog, "fileNameComboBox").Text = picture;
				Get<Button>(dialog, "openSaveButton").PerformClick();
			}, form => form == Get<Form>(dialog, "form"));
			When<fr_Remarks>(remarks =>
			{
				// The remarks window shows the thumbnail, which is a tenth of the 300 by 200
				// picture in each direction.
				Assert.Equal(new Size(30, 20), remarks.Image.Size);
				Get<TextBox>(remarks, "tb_Remark").Text = "Dos";
				Click(remarks, "btn_OK");
			});

			// The click blocks first in the file dialog and then in the remarks window, and the
			// two timers above answer them in turn.
			Call(vMain, "Click_PicAdd", vMain, EventArgs.Empty);

			DataRow row = TestDatabase.Query(vPath, "SELECT id_Photo, BinPic, thumb, Remarques FROM Photo WHERE id_Patient = ?", vID).Rows[0];
			Assert.Equal("Dos", row["Remarques"]);
			Assert.Equal(new Size(300, 200), Image.FromStream(new MemoryStream((byte[])row["BinPic"])).Size);
			Assert.Equal(new Size(30, 20), Image.FromStream(new MemoryStream((byte[])row["thumb"])).Size);
			ListView thumbs = Get<ListView>(vMain, "lv_Thumb");
			// The one thumbnail's text is the id of the stored photo.
			Assert.Equal(row["id_Photo"].ToString(), Assert.Single(thumbs.Items.Cast<ListViewItem>()).Text);
			File.Delete(picture);

			// Unselected again, the thumbnail is left as it is by the remark button, which fails nothing.
			thumbs.Items[0].Selected = true;
			thumbs.Items[0].Selected = false;
			Call(vMain, "Click_PicModify", vMain, EventArgs.Empty);
			Call(vMain, "Click_PicModify", vMain, EventArgs.Empty);
			Assert.Equal("Dos", TestDatabase.Query(vPath, "SELECT Remarques FROM Photo WHERE id_Patient = ?", vID).Rows[0][0]);

			// Loaded again with the Photos tab showing, the thumbnails come out from under the wait label.
			Get<TabControl>(vMain, "tc_General").SelectedTab = Get<TabPage>(vMain, "tab_Pics");
			Label wait = Get<Label>(vMain, "lbl_WaitMessage");
			// Loading the patient again opens a question box, which is answered No.
			When<Form>(question => question.DialogResult = DialogResult.No, form => form.Text == "Question");
			LoadPatient();
			// The label changes only after LoadPatient has returned, so the loop pumps messages
			// and polls for at most 100 × 50 ms, which is 5 seconds.
			for (int i = 0; i < 100 && wait.Text != "Pictures found!"; i++)
			{
				System.Threading.Thread.Sleep(50);
				Application.DoEvents();
			}
			Assert.Equal("Pictures found!", wait.Text);
			Assert.False(wait.Bounds.IntersectsWith(Get<TableLayoutPanel>(vMain, "tlp_GeneralPics").Bounds));
		}

		[Fact]
		public void AManagedMacroIsAddedToTheCard()
		{
			LoadPatient();
			When<fr_MacroSettings>(settings =>
			{
				Get<TextBox>(settings, "tb_MacroTitle").Text = "Bilan";
				Get<TextBox>(settings, "tb_Value").Text = "Tension normale";
				Click(settings, "btn_Add");
				// Closing the settings window ends its modal loop, and the menu handler then
				// returns.
				settings.Close();
			});
			Menu("MenuClick_ManageMacros");

			// The macro just added is the only item in the drop-down. Clicking it appends the
			// macro's value and leaves the existing record at the start.
			ToolStripItem item = Assert.Single(Get<ToolStripSplitButton>(vMain, "tssb_Macro").DropDownItems.Cast<ToolStripItem>());
			item.PerformClick();
			Assert.EndsWith("Tension normale", Record.Text);
			Assert.StartsWith("Douleur lombaire", Record.Text);
		}

		[Fact]
		public void AMacroRenamedToATakenTitleIsKept()
		{
			fr_MacroSettings settings = new fr_MacroSettings();
			// The window is shown without blocking, so only the error box needs a timer.
			settings.Show();
			foreach (string title in new[] { "Bilan", "Suivi" })
			{
				Get<TextBox>(settings, "tb_MacroTitle").Text = title;
				Get<TextBox>(settings, "tb_Value").Text = "Texte " + title;
				Click(settings, "btn_Add");
			}
			// Selecting the second macro and giving it the first macro's title must raise the
			// error box without renaming it.
			Get<ListView>(settings, "lv_Macros").Items[1].Selected = true;
			Get<TextBox>(settings, "tb_MacroTitle").Text = "Bilan";
			When<Form>(error => error.DialogResult = DialogResult.OK, form => form.Text == "Erreur");
			Click(settings, "btn_Modify");
			settings.Close();

			// Loaded with its window, then asked again, a presenter lists each macro of the file once.
			fr_MacroSettings window = new fr_MacroSettings();
			MacroSettings presenter = new MacroSettings(window);
			window.Show();
			Assert.Equal(new[] { "Bilan", "Suivi" }, presenter.LoadMacros().Select(macro => macro.Title));
			window.Close();
		}

		[Fact]
		public void AKeywordFamilyColoursTheRecord()
		{
			LoadPatient();
			When<fr_HighlightSettings>(settings =>
			{
				Get<ComboBox>(settings, "cb_Color").Text = "Red";
				Get<TextBox>(settings, "tb_Keywords").Text = "lombaire";
				Click(settings, "btn_Add");
				settings.Close();
			});
			Menu("MenuClick_Highlighting");
			Menu("Click_RefreshHighlight");

			Record.Select(Record.Text.IndexOf("lombaire"), "lombaire".Length);
			// Colours are compared by ARGB because Color.Equals also compares how a colour was
			// named.
			Assert.Equal(Color.Red.ToArgb(), Record.SelectionColor.ToArgb());
			Assert.True(Record.SelectionFont.Bold);
			Record.Select(0, "Douleur".Length);
			Assert.Equal(Color.Black.ToArgb(), Record.SelectionColor.ToArgb());
		}

		[Fact]
		public void ThePatientsAgeIsInsertedAtTheCaret()
		{
			LoadPatient();
			// Puts the caret, with an empty selection, right after the first word.
			Record.Select("Douleur".Length, 0);
			Menu("MenuClick_AddAge");

			Assert.StartsWith("Douleur", Record.Text);
			Assert.Contains("Age: 30 ans 2 mois", Record.Text.Substring("Douleur".Length));
			Assert.EndsWith("lombaire depuis mars", Record.Text.TrimEnd());
		}
	}
}

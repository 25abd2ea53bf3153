/*
 * Tests the application's search windows by opening each one modally and letting a WinForms timer
 * act on it as a user would. OnShown arms the timer before the blocking ShowDialog, and the
 * callback then types into boxes, waits for grid rows and calls private handlers through
 * reflection. An exception inside the modal loop would otherwise be lost, so OnShown keeps the
 * first one in vError and closes the window, and Check rethrows it once ShowDialog returns.
 * Records are created through the managers, or through raw SQL on the test database, before each
 * window opens.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using PhoenixDLL.Class;
using PhoenixDLL.Class.Managers;
using PhoenixDLL.GUI;
using PhoenixDLL.GUI.Managers;
using PhoenixDLL.GUI.Seekers;
using Tests.PhoenixDLL.Data;
using Utils.Misc;
using Xunit;

namespace Tests.PhoenixDLL.Seekers
{
	/// <summary>
	/// The seekers, the grid editors that open them, the options window, the deep seeker and the
	/// incomplete-patients window, each shown modally and driven from a timer as a user would.
	/// </summary>
	[Collection("Database")]
	public class SeekerTests : DataTest
	{
		/// <summary>
		/// Holds the first exception raised inside a timer callback; the ?? in OnShown drops later
		/// ones. xUnit makes a new instance per test, so it starts null in each test.
		/// </summary>
		Exception vError;

		static T Find<T>(Control _Form, string _Name) where T : Control
		{
			// Searches nested children too and takes the first match. A missing name throws
			// IndexOutOfRangeException, which inside OnShown is caught and reported through Check.
			return (T)_Form.Controls.Find(_Name, true)[0];
		}

		static object Call(object _Target, string _Method, params object[] _Args)
		{
			// Finds only non-public instance methods, so a public or misspelled name makes
			// GetMethod return null and Invoke fail. An exception thrown by the handler itself
			// arrives wrapped in TargetInvocationException.
			return _Target.GetType().GetMethod(_Method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(_Target, _Args);
		}

		/// <summary>
		/// Pumps messages until _Done holds (the drug search and the incomplete list come from threads).
		/// </summary>
		static void Until(Func<bool> _Done)
		{
			// Gives up silently after 10 seconds, so the assertion that follows reports the actual
			// state. DoEvents lets the window process its messages while this callback is running
			// inside its modal loop.
			for (DateTime end = DateTime.Now.AddSeconds(10); !_Done() && DateTime.Now < end; Thread.Sleep(10))
				Application.DoEvents();
		}

		/// <summary>
		/// Runs _Act on the T window once a modal loop shows it; a failure closes it and is rethrown by Check.
		/// </summary>
		void OnShown<T>(Action<T> _Act) where T : Form
		{
			// A Windows Forms timer ticks on the UI thread in whatever message loop is running, so
			// it fires inside the modal loop of the ShowDialog that the caller starts next.
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
			timer.Tick += delegate
			{
				// Takes only a visible T, so an open but hidden window of that type is skipped.
				// With T = Form, as in AddThrough, this is the first visible open form.
				T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
				if (form == null)
					return;
				// Stopped before acting so that the 50 ms tick cannot fire again while _Act pumps
				// messages with Until or opens nested dialogs.
				timer.Stop();
				// Closing the window on failure ends its ShowDialog, so the test does not hang;
				// the error is kept for Check.
				try { _Act(form); }
				catch (Exception ex) { vError = vError ?? ex; form.Close(); }
			};
			timer.Start();
		}

		void Check()
		{
			// Wraps instead of rethrowing, so the original stack trace stays in InnerException.
			if (vError != null)
				throw new Exception("In the window", vError);
		}

		/// <summary>
		/// Types _Text into the seeker's box _Box, checks which rows are left, and double-clicks the first.
		/// </summary>
		void Pick<T>(string _Box, string _Text, string _Column, params string[] _Rows) where T : Form
		{
			// Only arms the timer; the caller must then show a T, usually through Seek.
			OnShown<T>(seeker =>
			{
				DataGridView dgv = Find<DataGridView>(seeker, "dgv_Results");
				Find<TextBox>(seeker, _Box).Text = _Text;
				// Waits for exactly as many rows as are expected. If that never happens, the
				// Assert.Equal below fails and shows the names actually listed.
				Until(() => dgv.Rows.Count == _Rows.Length);
				Assert.Equal(_Rows, dgv.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[_Column].Value.ToString()).ToArray());
				dgv.Rows[0].Selected = true;
				// Calls the private handler directly rather than simulating a mouse double-click;
				// Seek then requires the window to have closed with OK.
				Call(seeker, "ExecuteDoubleClick");
			});
		}

		T Seek<T>(T _Seeker) where T : Form
		{
			// Blocks until the window closes and requires OK; errors from the callback are then
			// rethrown by Check.
			Assert.Equal(DialogResult.OK, _Seeker.ShowDialog());
			Check();
			return _Seeker;
		}

		/// <summary>
		/// _Fill sets extra fields before the insert; the returned id is the one Add assigns.
		/// </summary>
		static int NewPatient(string _Name, string _Surname, Action<PatientManager> _Fill = null)
		{
			PatientManager patient = new PatientManager { FamillyName = _Name, Surname = _Surname };
			_Fill?.Invoke(patient);
			patient.Add();
			return patient.IDPatient;
		}

		[Fact]
		public void DrugsSeekerFindsByNameInBothModesAndByType()
		{
			// Two types with one drug each, so a search by type can tell the drugs apart.
			DrugsTypeManager granules = new DrugsTypeManager { Type = "Granules" };
			granules.Add();
			DrugsTypeManager tablets = new DrugsTypeManager { Type = "Comprimés" };
			tablets.Add();
			new DrugsManager { Name = "Arnica", DrugsType = granules }.Add();
			new DrugsManager { Name = "Paracetamol", DrugsType = tablets }.Add();

			// Typing searches the start of the name; in "Contains" mode only Enter searches, anywhere in it.
			Pick<fr_DrugsSeeker>("tb_Name", "Arn", "Nom", "Arnica");
			fr_DrugsSeeker seeker = Seek(new fr_DrugsSeeker());
			Assert.Equal("Arnica", seeker.SelectedItem.Name);
			// The picked drug comes back with its type loaded, not just its name.
			Assert.Equal("Granules", seeker.SelectedItem.DrugsType.Type);

			OnShown<fr_DrugsSeeker>(s =>
			{
				DataGridView dgv = Find<DataGridView>(s, "dgv_Results");
				// With an empty box every drug is listed, here both.
				Until(() => dgv.Rows.Count == 2);
				Find<RadioButton>(s, "rb_Contains").Checked = true;
				Find<TextBox>(s, "tb_Name").Text = "ceta";
				DateTime typed = DateTime.Now;
				// Waits up to 300 ms for any change. In Contains mode, typing alone must leave
				// both rows, which the next line checks.
				Until(() => dgv.Rows.Count != 2 || DateTime.Now > typed.AddMilliseconds(300));
				Assert.Equal(2, dgv.Rows.Count);
				// "ceta" lies inside "Paracetamol" but not at its start, so only a Contains search
				// can find it.
				Call(s, "ProcessSeek");
				Until(() => dgv.Rows.Count == 1);
				Assert.Equal("Paracetamol", dgv.Rows[0].Cells["Nom"].Value);
				s.Close();
			});
			// The result is ignored because the callback closes the window itself.
			new fr_DrugsSeeker().ShowDialog();
			Check();

			// By type: the type is picked in a fr_DrugsTypeSeeker opened over the drug seeker.
			OnShown<fr_DrugsSeeker>(s =>
			{
				// Armed before Click_Type, so this second timer drives the type seeker that the
				// handler opens over the drug seeker.
				Pick<fr_DrugsTypeSeeker>("tb_Name", "Comp", "Type", "Comprimés");
				Call(s, "Click_Type", s, EventArgs.Empty);
				DataGridView dgv = Find<DataGridView>(s, "dgv_Results");
				// Waits on both the count and the name, since the grid may still briefly hold a
				// previous single-row result.
				Until(() => dgv.Rows.Count == 1 && (string)dgv.Rows[0].Cells["Nom"].Value == "Paracetamol");
				Assert.Equal("Comprimés", Find<Label>(s, "lbl_Type").Text);
				Assert.Equal("Paracetamol", dgv.Rows[0].Cells["Nom"].Value);
				s.Close();
			});
			new fr_DrugsSeeker().ShowDialog();
			Check();

			// A drug stored without a remark is picked with an empty one.
			TestDatabase.Query(DbPath, "INSERT INTO Medicament (id_Type, Rmq, Nom) VALUES (?, NULL, ?)", granules.ID, "Calendula");
			Pick<fr_DrugsSeeker>("tb_Name", "Cal", "Nom", "Calendula");
			Assert.Equal("", Seek(new fr_DrugsSeeker()).SelectedItem.Remark);
		}

		[Fact]
		public void SimpleSeekersFindTheirRecordAndAddThroughTheirManagerWindow()
		{
			new ReputationManager { Label = "Fidèle" }.Add();
			ReputationManager late = new ReputationManager { Label = "Retardataire" };
			late.Add();
			new MutuelleManager { Type = "MGEN" }.Add();
			MutuelleManager mutuelle = new MutuelleManager { Type = "Harmonie" };
			mutuelle.Add();
			DrugsTypeManager type = new DrugsTypeManager { Type = "Teinture" };
			type.Add();
			new DrugsTypeManager { Type = "Granules" }.Add();

			// Lowercase "ret" still finds "Retardataire".
			Pick<fr_ReputationSeeker>("tb_Name", "ret", "Label", "Retardataire");
			Assert.Equal(late.ID, Seek(new fr_ReputationSeeker()).SelectedItem.ID);
			Pick<fr_MutuelleSeeker>("tb_Name", "Har", "Type", "Harmonie");
			Assert.Equal(mutuelle.ID, Seek(new fr_MutuelleSeeker()).SelectedItem.ID);
			Pick<fr_DrugsTypeSeeker>("tb_Name", "Tei", "Type", "Teinture");
			Assert.Equal("Teinture", Seek(new fr_DrugsTypeSeeker()).SelectedItem.Type);

			// "Ajouter..." opens the manager window in Use.Add; the new record is then listed.
			AddThrough<fr_ReputationManager>(new fr_ReputationSeeker(), m => m.Manager.Label = "Nouvelle", "Nouvelle");
			AddThrough<fr_MutuelleManager>(new fr_MutuelleSeeker(), m => m.Manager.Type = "Nouvelle", "Nouvelle");
			AddThrough<fr_DrugsTypeManager>(new fr_DrugsTypeSeeker(), m => m.Manager.Type = "Nouvelle", "Nouvelle");
		}

		/// <summary>
		/// Drives a seeker's "Ajouter..." button. The manager window's timer is armed inside the
		/// seeker's callback because btn_Add opens that window modally and blocks until it closes.
		/// _Fill sets the new record, btn_OK saves it, and once control returns the seeker's grid
		/// must list _Text.
		/// </summary>
		void AddThrough<TManager>(Form _Seeker, Action<TManager> _Fill, string _Text) where TManager : Form
		{
			// Takes the first visible open form, which here is expected to be the seeker.
			OnShown<Form>(s =>
			{
				OnShown<TManager>(m =>
				{
					_Fill(m);
					Find<Button>(m, "btn_OK").PerformClick();
				});
				Find<Button>(s, "btn_Add").PerformClick();
				DataGridView dgv = Find<DataGridView>(s, "dgv_Results");
				// Reads column 1 by index because the column name differs between seekers (Label,
				// Type).
				Assert.Contains(_Text, dgv.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[dgv.Columns[1].Name].Value));
				s.Close();
			});
			_Seeker.ShowDialog();
			Check();
		}

		[Fact]
		public void DoctorSeekerFindsADoctorOrChoosesNone()
		{
			new DoctorManager { Nom = "Dupont" }.Add();
			DoctorManager durand = new DoctorManager { Nom = "Durand", Prenom = "Luc" };
			durand.Add();

			Pick<fr_DoctorSeeker>("tb_Name", "Dur", "Nom", "Durand");
			Assert.Equal(durand.ID, Seek(new fr_DoctorSeeker()).SelectedItem.ID);

			// Choosing no doctor still closes with OK, but SelectedItem reports Empty.
			OnShown<fr_DoctorSeeker>(s => s.btn_NoneDoctor.PerformClick());
			Assert.True(Seek(new fr_DoctorSeeker()).SelectedItem.Empty);
		}

		[Fact]
		public void PatientSeekerFindsByNameAndSurnameAndGivesTheCards()
		{
			NewPatient("Martin", "Paul");
			int id = NewPatient("Martin", "Julie");
			TestDatabase.Query(DbPath, "UPDATE Patient SET FicheMedicale = ? WHERE id_Patient = ?", "Allergie", id);

			OnShown<fr_PatientSeeker>(s =>
			{
				DataGridView dgv = Find<DataGridView>(s, "dgv_Results");
				// "mar" matches both Martin patients, so two rows are awaited.
				Find<TextBox>(s, "tb_Name").Text = "mar";
				Until(() => dgv.Rows.Count == 2);
				Find<TextBox>(s, "tb_Surname").Text = "Ju";
				// Asserted at once, with no Until, so the surname filter is expected to narrow the
				// rows without a further wait.
				Assert.Equal(1, dgv.Rows.Count);
				dgv.Rows[0].Selected = true;
				Call(s, "ExecuteDoubleClick");
			});
			fr_PatientSeeker seeker = Seek(new fr_PatientSeeker());
			Assert.Equal(id, seeker.SelectedItem.IDPatient);
			// CardsInfo carries the medical record: the FicheMedicale text set by SQL above, and
			// an empty HE since it was never set.
			Assert.True(seeker.CardsInfo.IsFilled);
			Assert.Equal("Allergie", seeker.CardsInfo.Cards);
			Assert.Equal("", seeker.CardsInfo.HE);
		}

		/// <summary>
		/// A minimal editor host. GetService returns itself only for IWindowsFormsEditorService,
		/// and ShowDialog opens the editor's window modally so the OnShown timers can drive it. The
		/// drop-down members do nothing, because every editor tested here is modal.
		/// </summary>
		class EditorService : IServiceProvider, IWindowsFormsEditorService
		{
			public object GetService(Type _Type) { return _Type == typeof(IWindowsFormsEditorService) ? this : null; }
			public void CloseDropDown() { }
			public void DropDownControl(Control _Control) { }
			public DialogResult ShowDialog(Form _Dialog) { return _Dialog.ShowDialog(); }
		}

		/// <summary>
		/// The editor a property names opens its seeker; the record picked there is the new value.
		/// </summary>
		object Edit<TSeeker>(Type _Owner, string _Property, string _Text, string _Column, string _Row) where TSeeker : Form
		{
			// Gets the editor declared on _Property of _Owner. A wrong property name makes the
			// indexer return null.
			UITypeEditor editor = (UITypeEditor)TypeDescriptor.GetProperties(_Owner)[_Property].GetEditor(typeof(UITypeEditor));
			Assert.Equal(UITypeEditorEditStyle.Modal, editor.GetEditStyle(null));
			Pick<TSeeker>("tb_Name", _Text, _Column, _Row);
			// "old" is passed as the current value; the editor returns the picked record or, when
			// the seeker is closed, this value unchanged.
			object value = editor.EditValue(null, new EditorService(), "old");
			Check();
			return value;
		}

		[Fact]
		public void EachEditorPutsThePickedRecordInTheGrid()
		{
			int patient = NewPatient("Leroy", "Anne");
			DoctorManager doctor = new DoctorManager { Nom = "Durand" };
			doctor.Add();
			ReputationManager reputation = new ReputationManager { Label = "Fidèle" };
			reputation.Add();
			MutuelleManager mutuelle = new MutuelleManager { Type = "MGEN" };
			mutuelle.Add();
			DrugsTypeManager type = new DrugsTypeManager { Type = "Granules" };
			type.Add();
			new DrugsManager { Name = "Arnica", DrugsType = type }.Add();

			// The patient grid shows the family name in upper case, hence "LEROY".
			Assert.Equal(patient, ((PatientManager)Edit<fr_PatientSeeker>(typeof(MeetingManager), "Patient", "Ler", "Nom", "LEROY")).IDPatient);
			Assert.Equal(doctor.ID, ((DoctorManager)Edit<fr_DoctorSeeker>(typeof(PatientManager), "Homeopathe", "Dur", "Nom", "Durand")).ID);
			Assert.Equal(reputation.ID, ((ReputationManager)Edit<fr_ReputationSeeker>(typeof(PatientManager), "Reputation", "Fi", "Label", "Fidèle")).ID);
			Assert.Equal(mutuelle.ID, ((MutuelleManager)Edit<fr_MutuelleSeeker>(typeof(PatientManager), "Mutuelle", "MG", "Type", "MGEN")).ID);
			Assert.Equal(type.ID, ((DrugsTypeManager)Edit<fr_DrugsTypeSeeker>(typeof(DrugsManager), "DrugsType", "Gra", "Type", "Granules")).ID);
			Assert.Equal("Arnica", ((DrugsManager)Edit<fr_DrugsSeeker>(typeof(PrescriptionManager), "DrugsManager", "Arn", "Nom", "Arnica")).Name);

			// Closing the seeker keeps the old value.
			UITypeEditor editor = (UITypeEditor)TypeDescriptor.GetProperties(typeof(PatientManager))["Reputation"].GetEditor(typeof(UITypeEditor));
			OnShown<fr_ReputationSeeker>(s => s.Close());
			Assert.Equal("old", editor.EditValue(null, new EditorService(), "old"));
			Check();
		}

		[Fact]
		public void OptionsWindowUndoesOnCancelAndSavesOnOK()
		{
			// Options.Instance is shared by the whole process, so the original colour is put back
			// in finally.
			Color before = Options.Instance.DaysBackColor;
			try
			{
				OnShown<fr_Options>(f =>
				{
					// Set through the property descriptor, as the options grid would do it.
					TypeDescriptor.GetProperties(Options.Instance)["DaysBackColor"].SetValue(Options.Instance, Color.Red);
					Assert.Equal(Color.Red, Options.Instance.DaysBackColor);
					Find<Button>(f, "btn_Cancel").PerformClick();
				});
				Assert.Equal(DialogResult.Cancel, new fr_Options().ShowDialog());
				Check();
				// Cancel must restore the value held before the window opened.
				Assert.Equal(before, Options.Instance.DaysBackColor);

				OnShown<fr_Options>(f =>
				{
					Options.Instance.DaysBackColor = Color.Red;
					Find<Button>(f, "btn_OK").PerformClick();
				});
				Assert.Equal(DialogResult.OK, new fr_Options().ShowDialog());
				Check();
				Assert.Equal(Color.Red, Options.Instance.DaysBackColor);
				// OK also persists the value: the copy serialized under RegistryManager.Option
				// reads back as red. It is compared by ARGB because Color equality also compares
				// the name.
				Assert.Equal(Color.Red.ToArgb(), ((Options)Serializer.Deserialize(RegistryManager.Option)).DaysBackColor.ToArgb());
			}
			finally
			{
				Options.Instance.DaysBackColor = before;
			}
		}

		[Fact]
		public void DeepSeekerFindsByEachCriterionAndGivesThePatient()
		{
			// Blanc and Noir differ on every criterion, so each search below must return exactly
			// one of them.
			int blanc = NewPatient("Blanc", "Anne", p => { p.Profession = "Boulanger"; p.DateOfBirth = new DateTime(1950, 3, 5); p.ZipCode = "69001"; p.PlaceOfBirth = "Lyon"; });
			// Noir is 35 today, inside the 30 to 40 range used below; Blanc, born in 1950, is
			// outside it.
			PatientManager noir = PatientManager.Create(NewPatient("Noir", "Bruno", p => { p.Profession = "Peintre"; p.DateOfBirth = DateTime.Today.AddYears(-35); p.ZipCode = "44000"; p.PlaceOfBirth = "Nantes"; }));
			// LastUpdate is set on the reloaded record and saved through Update.
			noir.LastUpdate = new DateTime(2019, 1, 2);
			noir.Update();

			OnShown<fr_DeepPatientSeeker>(f =>
			{
				DataGridView dgv = Find<DataGridView>(f, "dgv_Result");
				// Each criterion is chosen, its input filled and the search run; the comma-joined
				// names must equal expected.
				Action<string, Action, string> seek = (criterion, fill, expected) =>
				{
					Find<RadioButton>(f, criterion).Checked = true;
					fill();
					Find<Button>(f, "btn_Seek").PerformClick();
					Assert.Equal(expected, string.Join(",", dgv.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Nom"].Value)));
				};
				TextBox text = Find<TextBox>(f, "tb_Text");
				DateTimePicker date = Find<DateTimePicker>(f, "dtp_Date");
				// "44" begins Noir's 44000 but not Blanc's 69001.
				seek("rb_ZipCode", () => text.Text = "44", "NOIR");
				seek("rb_DateOfBirth", () => date.Value = new DateTime(1950, 3, 5), "BLANC");
				seek("rb_LastUpdate", () => date.Value = new DateTime(2019, 1, 2), "NOIR");
				seek("rb_BirthPlace", () => text.Text = "Ly", "BLANC");
				seek("rb_RangeOfAge", () => { Find<NumericUpDown>(f, "nud_From").Value = 30; Find<NumericUpDown>(f, "nud_To").Value = 40; }, "NOIR");
				seek("rb_Profession", () => text.Text = "Boul", "BLANC");

				// With no row selected (after a ctrl-click), a double-click picks nothing and a click
				// on a row selects it.
				dgv.ClearSelection();
				// With nothing selected this first double-click must pick nothing. The mouse-down
				// then selects row 0, which after the Profession search is Blanc only, so the
				// second double-click returns Blanc.
				Call(f, "DoubleClick_DataGridView", dgv, EventArgs.Empty);
				Rectangle row = dgv.GetRowDisplayRectangle(0, true);
				// The point lies 5 px into row 0 and halfway down it, so hit testing lands on that
				// row.
				Call(f, "Event_DGV_MouseDown", dgv, new MouseEventArgs(MouseButtons.Left, 1, row.X + 5, row.Y + row.Height / 2, 0));
				Call(f, "DoubleClick_DataGridView", dgv, EventArgs.Empty);
			});
			fr_DeepPatientSeeker seeker = Seek(new fr_DeepPatientSeeker());
			Assert.Equal(blanc, seeker.SelectedItem.IDPatient);
			Assert.True(seeker.CardsInfo.IsFilled);
		}

		[Fact]
		public void ManageIncompleteListsPatientsMissingTheChosenFieldAndSavesTheEdit()
		{
			// Petit has a zip code and Gros does not, so the rb_Zip list holds only GROS.
			NewPatient("Petit", "Marc", p => { p.ZipCode = "75001"; });
			int gros = NewPatient("Gros", "Jean", p => { p.ProPhone = "0102030405"; });

			OnShown<fr_ManageIncomplete>(f =>
			{
				DataGridView dgv = Find<DataGridView>(f, "dgv_Patients");
				Find<RadioButton>(f, "rb_Zip").Checked = true;
				Until(() => dgv.Rows.Count > 0);
				Assert.Equal(new object[] { "GROS" }, dgv.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Nom"].Value).ToArray());

				// "Vider la sélection" leaves the list empty.
				Find<RadioButton>(f, "rb_Clear").Checked = true;
				DateTime cleared = DateTime.Now;
				// Waits up to 500 ms for rows that must not come.
				Until(() => dgv.Rows.Count > 0 || DateTime.Now > cleared.AddMilliseconds(500));
				Assert.Equal(0, dgv.Rows.Count);
				Find<RadioButton>(f, "rb_Zip").Checked = true;
				Until(() => dgv.Rows.Count > 0);

				// A click on a row loads it, also when no row is selected (after a ctrl-click).
				Rectangle row = dgv.GetRowDisplayRectangle(0, true);
				MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, row.X + 5, row.Y + row.Height / 2, 0);
				Call(f, "Event_DGV_MouseDown", dgv, click);
				dgv.ClearSelection();
				// The same click again after ClearSelection must still load the row under the
				// pointer.
				Call(f, "Event_DGV_MouseDown", dgv, click);
				((PatientManager)Find<PropertyGrid>(f, "pg_Patient").SelectedObject).ZipCode = "13001";
				Find<Button>(f, "btn_Apply").PerformClick();
			});
			fr_ManageIncomplete window = new fr_ManageIncomplete();
			window.ShowDialog();
			Check();
			Assert.Equal("13001", PatientManager.Create(gros).ZipCode);

			// A list that comes back from its thread once the window is closed is dropped.
			object refresh = Activator.CreateInstance(typeof(fr_ManageIncomplete).Assembly.GetType("PhoenixDLL.GUI.ThreadRefresh"), window, "SELECT * FROM Patient");
			Exception error = null;
			Thread worker = new Thread(() => { try { Call(refresh, "ThreadProcess"); } catch (Exception ex) { error = ex; } });
			worker.Start();
			// Join ensures that error is read only after the worker has finished.
			worker.Join();
			Assert.Null(error);
		}
	}
}

using System;
using System.Linq;
using System.Windows.Forms;
using PhoenixDLL.Class;
using PhoenixDLL.Class.Managers;
using Tests.PhoenixDLL.Data;

namespace Tests.PhoenixCards.Windows
{
    /// <summary>
    /// A window test on a fresh database: the windows are driven through their own named controls.
    /// </summary>
    public abstract class WindowTest : DataTest
    {
        protected static PatientManager Patient(string _Name)
        {
            PatientManager p = new PatientManager { FamillyName = _Name, Surname = "Jean", DateOfBirth = new DateTime(1970, 5, 3), Sex = Sex.Homme };
            p.Add();
            return p;
        }

        protected static T Get<T>(Control _Form, string _Name) where T : Control
        {
            return (T)_Form.Controls.Find(_Name, true).Single();
        }

        protected static void Click(Control _Form, string _Name)
        {
            Get<Button>(_Form, _Name).PerformClick();
        }

        /// <summary>
        /// Runs _Action on the dialog of type T once it is open (ShowDialog blocks the test) and
        /// returns true when it is done; a failure closes the dialog and is thrown again by Dispose.
        /// </summary>
        protected sealed class OnOpen<T> : IDisposable where T : Form
        {
            private readonly Timer vTimer = new Timer { Interval = 100 };
            private Exception vError;

            public OnOpen(Func<T, bool> _Action)
            {
                vTimer.Tick += (s, e) =>
                {
                    T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                    if (form == null)
                        return;
                    try
                    {
                        if (_Action(form))
                            vTimer.Stop();
                    }
                    catch (Exception ex)
                    {
                        vError = ex;
                        vTimer.Stop();
                        form.Close();
                    }
                };
                vTimer.Start();
            }

            public void Dispose()
            {
                vTimer.Dispose();
                if (vError != null)
                    throw new Exception("Dialog step failed", vError);
            }
        }
    }
}

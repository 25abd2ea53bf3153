using System;
using System.Data;
using System.Globalization;

using Utils.DataBase;
using Utils.Logs;

namespace PhoenixDLL.Class
{
    /// <summary>
    /// Patient searches; each returns all Patient columns and logs any error before rethrowing it.
    /// </summary>
    public static class PatientSeeker
    {
        /// <summary>
        /// Recherche par profession
        /// </summary>
        /// <param name="_Profession">Profession recherchée</param>
        /// <returns>Retourne le résultat de la requete (DataSet)</returns>
        public static DataSet SeekByProfession(string _Profession)
        {
            try
            {
                // Création d'une nouvelle instance de l'objet désigné à s'occuper du dialogue avec la BD
                OleDbSql SqlManager = new OleDbSql(Options.Instance.Path);
                DataSet ds = new DataSet();

                // Quotes are doubled and null is read as empty; LIKE lets the caller pass
                // wildcards.
                SqlManager.SqlQuery = "SELECT * FROM Patient WHERE Profession LIKE \"" +
                    (_Profession ?? "").Replace("\"", "\"\"") + "\";";
                SqlManager.ExecuteSql(ref ds);

                return ds;
            }
            catch (System.Data.OleDb.OleDbException oleDbEx)
            {
                Log.Instance.Write(oleDbEx, typeof(PatientSeeker), LogType.EXCEPTION);
                throw;
            }
            catch (InvalidOperationException inopEx)
            {
                Log.Instance.Write(inopEx, typeof(PatientSeeker), LogType.EXCEPTION);
                throw;
            }
            catch (Exception Ex)
            {
                Log.Instance.Write(Ex, typeof(PatientSeeker), LogType.EXCEPTION);
                throw;
            }
        }

        /// <summary>
        /// Recherche par date de naissance
        /// </summary>
        /// <param name="_DateOfBirth">Date de naissance</param>
        /// <returns>Retourne le résultat de la requete (DataSet)</returns>
        public static DataSet SeekByDateOfBirth(DateTime _DateOfBirth)
        {
            try
            {
                // Date built as yyyy/MM/dd, e.g. 5 March 1980 gives 1980/03/05, to match the
                // FORMAT pattern.
                string DateBirth = _DateOfBirth.Year + "/" +
                    _DateOfBirth.Month.ToString("00") + "/" +
                    _DateOfBirth.Day.ToString("00");

                OleDbSql SqlManager = new OleDbSql(Options.Instance.Path);
                DataSet ds = new DataSet();

                SqlManager.SqlQuery = "SELECT * FROM Patient WHERE DateNaissance = FORMAT(\"" + DateBirth +
                    "\",\"yyyy/mm/dd\");";

                SqlManager.ExecuteSql(ref ds);
                return ds;
            }
            catch (System.Data.OleDb.OleDbException oleDbEx)
            {
                Log.Instance.Write(oleDbEx, typeof(PatientSeeker), LogType.EXCEPTION);
                throw;
            }
            catch (InvalidOperationException inopEx)
            {
                Log.Instance.Write(inopEx, typeof(PatientSeeker), LogType.EXCEPTION);
                throw;
            }
            catch (Exception Ex)
            {
                Log.Instance.Write(Ex, typeof(PatientSeeker), LogType.EXCEPTION);
                throw;
            }
        }

        /// <summary>
        /// Recherche concernant l'âge des patients
        /// </summary>
        /// <param name="_From">Plancher</param>
        /// <param name="_To">Plafond</param>
        /// <returns>Retourne le résultat de la requete (DataSet)</returns>
        public static DataSet SeekByRangeOfAge(int _From, int _To)
        {
            // Throws when _To is below _From; equal bounds are allowed.
            if (_To - _From < 0)
                throw (new ArgumentException("_To is bigger than _From. Impossible to find a range!"));

            try
            {
                // Age bounds become birth-date bounds: at ages 30 to 40 today, birth dates fall
                // between 40 and 30 years ago.
                DateTime _FromDate = DateTime.Today.AddYears(-_From);
                DateTime _ToDate = DateTime.Today.AddYears(-_To);

                OleDbSql SqlManager = new OleDbSql(Options.Instance.Path);
                DataSet ds = new DataSet();

                // Both comparisons are strict, so someone born exactly on a bound date is
                // excluded. The dates are written yyyy/MM/dd whatever the culture.
                SqlManager.SqlQuery = "SELECT * FROM Patient WHERE DateNaissance < FORMAT(\"" +
                    _FromDate.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture) + "\",\"yyyy/mm/dd\") AND DateNaissance > FORMAT(\"" +
                    _ToDate.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture) + "\",\"yyyy/mm/dd\")";

                SqlManager.ExecuteSql(ref ds);
                return ds;
            }
            catch (System.Data.OleDb.OleDbException oleDbEx)
            {
                Log.Instance.Write(oleDbEx, typeof(PatientSeeker), LogType.EXCEPTION);
                throw;
            }
            catch (InvalidOperationException inopEx)
            {
                Log.Instance.Write(inopEx, typeof(PatientSeeker), LogType.EXCEPTION);
                throw;
            }
            catch (Exception Ex)
            {
                Log.Instance.Write(Ex, typeof(PatientSeeker), LogType.EXCEPTION);
                throw;
            }
        }
        
        /// <summary>
        /// Recherche par date de dernière mise à jour
        /// </summary>
        /// <param name="_LastUpdate">Date de dernière mise à jour</param>
        /// <returns>Retourne le résultat de la requete (DataSet)</returns>
        public static DataSet SeekByLastUpdate(DateTime _LastUpdate)
        {
            try
            {
                // Same yyyy/MM/dd layout as the birth date search.
                string LastUpdate = _LastUpdate.Year + "/" +
                    _LastUpdate.Month.ToString("00") + "/" +
                    _LastUpdate.Day.ToString("00");

                OleDbSql SqlManager = new OleDbSql(Options.Instance.Path);
                DataSet ds = new DataSet();

                SqlManager.SqlQuery = "SELECT * FROM Patient WHERE Derniere_MAJ = FORMAT(\"" +
                    LastUpdate + "\",\"yyyy/mm/dd\");";

                SqlManager.ExecuteSql(ref ds);
                return ds;
            }
            catch (System.Data.OleDb.OleDbException oleDbEx)
            {
                Log.Instance.Write(oleDbEx, typeof(PatientSeeker), LogType.EXCEPTION);
                throw;
            }
            catch (InvalidOperationException inopEx)
            {
                Log.Instance.Write(inopEx, typeof(PatientSeeker), LogType.EXCEPTION);
                throw;
            }
            catch (Exception Ex)
            {
                Log.Instance.Write(Ex, typeof(PatientSeeker), LogType.EXCEPTION);
                throw;
            }
        }

        /// <summary>
        /// Recherche par code postal
        /// </summary>
        /// <param name="_ZipCode">Code postal</param>
        /// <returns>Retourne le résultat de la requete (DataSet)</returns>
        public static DataSet SeekByZipCode(string _ZipCode)
        {
            try
            {
                // Création d'une nouvelle instance de l'objet désigné à s'occuper du dialogue avec la BD
                OleDbSql SqlManager = new OleDbSql(Options.Instance.Path);
                DataSet ds = new DataSet();

                // Quotes are doubled and null is read as empty, as in the profession search.
                SqlManager.SqlQuery = "SELECT * FROM Patient WHERE Code_Postal LIKE \"" +
                    (_ZipCode ?? "").Replace("\"", "\"\"") + "\";";

                SqlManager.ExecuteSql(ref ds);
                return ds;
            }
            catch (System.Data.OleDb.OleDbException oleDbEx)
            {
                Log.Instance.Write(oleDbEx, typeof(PatientSeeker), LogType.EXCEPTION);
                throw;
            }
            catch (InvalidOperationException inopEx)
            {
                Log.Instance.Write(inopEx, typeof(PatientSeeker), LogType.EXCEPTION);
                throw;
            }
            catch (Exception Ex)
            {
                Log.Instance.Write(Ex, typeof(PatientSeeker), LogType.EXCEPTION);
                throw;
            }
        }

        /// <summary>
        /// Recheche par lieu de naissance
        /// </summary>
        /// <param name="_BirthPlace">Lieu de naissance</param>
        /// <returns>Retourne le résultat de la requete (DataSet)</returns>
        public static DataSet SeekByPlaceOfBirth(string _BirthPlace)
        {
            try
            {
                // Création d'une nouvelle instance de l'objet désigné à s'occuper du dialogue avec la BD
                OleDbSql SqlManager = new OleDbSql(Options.Instance.Path);
                DataSet ds = new DataSet();

                // Quotes are doubled and null is read as empty, as in the profession search.
                SqlManager.SqlQuery = "SELECT * FROM Patient WHERE Lieu_Naissance LIKE \"" +
                    (_BirthPlace ?? "").Replace("\"", "\"\"") + "\";";

                SqlManager.ExecuteSql(ref ds);
                return ds;
            }
            catch (System.Data.OleDb.OleDbException oleDbEx)
            {
                Log.Instance.Write(oleDbEx, typeof(PatientSeeker), LogType.EXCEPTION);
                throw;
            }
            catch (InvalidOperationException inopEx)
            {
                Log.Instance.Write(inopEx, typeof(PatientSeeker), LogType.EXCEPTION);
                throw;
            }
            catch (Exception Ex)
            {
                Log.Instance.Write(Ex, typeof(PatientSeeker), LogType.EXCEPTION);
                throw;
            }
        }
    }
}

/*
 * Downloads an XML update manifest, then installs the zip it points to and reports each step
 * through one event. Fill reads the manifest into fields, and Update uses the Url and Executables
 * that Fill set, so Fill must run first. Update starts an asynchronous download to a temporary
 * zip. When the download ends, Event_DownloadFileCompleted finds the install folder in the
 * registry, extracts the zip and copies the files. It then deletes the options file if the
 * manifest asks for it and starts the post-install executables. Save writes the same fields back
 * as XML and uploads it over FTP.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Net;
using System.Xml;
using System.IO;
using System.Diagnostics;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Win32;
using System.Net.NetworkInformation;

namespace PhoenixUpdate.Class
{

    public class XmlUpdateManager
    {
        /// <summary>
        /// Manifest address used by the parameterless constructor; it is also the default value of
        /// the XmlPath application setting.
        /// </summary>
        public const string DEFAULT_XMLPATH = "http://updates.example/phoenixsuite/Update.XML";
        private string vXMLPath = DEFAULT_XMLPATH;
        private int vVersion;
        private string vVersionTitle, vText = "";
        private string vUrl;
        private DateTime vDate;
        private bool vKeepOptions;
        /// <summary>
        /// Null until Fill or the setter assigns it, yet Save and a completed download both
        /// enumerate it, so it must be set before either runs.
        /// </summary>
        private Executable[] vExecutables;

        private string vFtpUri = "";
        /// <summary>
        /// Update attaches its download handlers to this instance. Save replaces it with a new
        /// client, and the handlers are not attached to that one.
        /// </summary>
        private WebClient vWebClient = new WebClient();
        private readonly static string vRootNode = "Phoenix";
        /// <summary>
        /// Static, so it is computed once per process from the temp folder and the tick count.
        /// Every instance and every Update in a process share this zip path. The extraction folder
        /// is the same path without ".zip", for example "C:\Temp\123.zip" gives "C:\Temp\123".
        /// </summary>
        private readonly static string vFileLocation = Path.GetTempPath() + DateTime.Now.Ticks.ToString() + ".zip";

        public XmlUpdateManager()
        { }
        public XmlUpdateManager(string _XMLPath)
        {
            this.vXMLPath = _XMLPath;
        }

        /// <summary>
        /// Remplit les propriétés d'informations de la mise à jour à partir du serveur
        /// </summary>
        /// <exception cref="System.Xml.XmlException"> Le fichier est erroné</exception>
        /// <exception cref="System.Net.WebException"> Le lien URL n'est pas valide</exception>
        public void Fill()
        {
            // Elements are read by name under the "Phoenix" root. A missing element makes the
            // indexer return null and throws, and a malformed number, date or boolean makes its
            // Parse call throw; either exception goes to the caller.
            try
            {
                WebClient _WebClient = new WebClient();
                Stream UpdateStream = _WebClient.OpenRead(vXMLPath);

                XmlDocument _Doc = new XmlDocument();
                _Doc.Load(UpdateStream);

                this.vVersion = int.Parse(_Doc[vRootNode]["Version"].InnerText);
                this.vVersionTitle = _Doc[vRootNode]["VersionTitle"].InnerText;
                this.vUrl = _Doc[vRootNode]["Url"].InnerText;

                string _Date = _Doc[vRootNode]["Date"].InnerText;
                // Parsed with the French culture, so the day comes before the month, which matches
                // the day/month/year string that Save writes.
                this.vDate = DateTime.Parse(_Date, new System.Globalization.CultureInfo("fr-FR"));

                // The element must hold "true" or "false"; Save writes "True" or "False", which
                // this accepts.
                this.vKeepOptions = bool.Parse(_Doc[vRootNode]["KeepOptions"].InnerText.ToLower());
                this.vText = _Doc[vRootNode]["Text"].InnerText;

                // "//Executable" searches from the document root, so it selects Executable
                // elements anywhere in the manifest, not only those under PostInstall.
                XmlNodeList _PostInstall = _Doc[vRootNode].SelectNodes("//Executable");
                vExecutables = new Executable[_PostInstall.Count];

                for (int i = 0; i < vExecutables.Length; i++)
                {
                    Executable _Ex;

                    // Children are read by position: the first must be the title and the second
                    // the path relative to the install folder, which is the Name then
                    // ExecutableRelativePath order that Save writes.
                    _Ex.ExecutableTitle = _PostInstall[i].ChildNodes[0].InnerText;
                    _Ex.ExecutablePath = _PostInstall[i].ChildNodes[1].InnerText;

                    vExecutables[i] = _Ex;
                }
                UpdateStream.Close();
                _WebClient.Dispose();
            }
            catch (Exception _ex)
            {
                throw (_ex);
            }
        }

        /// <summary>
        /// Met à jour Phoenix si l'adresse URL du fichier est renseigné
        /// </summary>
        /// <remarks> Effectue le téléchargement du fichier de mise à jour en asynchrone</remarks>
        /// <exception cref="System.ArgumentException">L'adresse de téléchargement n'existe pas</exception>
        public void Update()
        {
            try
            {
                // Url comes from Fill or the setter; an empty or null value stops the update
                // before any download starts.
                if (vUrl == "" || vUrl == null)
                    throw new ArgumentException("L'addresse de téléchargement n'existe pas");

                // Removing the handlers before adding them again leaves exactly one subscription
                // of each, even if Update is called several times on the same client.
                vWebClient.DownloadProgressChanged -= new DownloadProgressChangedEventHandler(Event_DownloadProgressChanged);
                vWebClient.DownloadFileCompleted -= new AsyncCompletedEventHandler(Event_DownloadFileCompleted);
                vWebClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(Event_DownloadProgressChanged);
                vWebClient.DownloadFileCompleted += new AsyncCompletedEventHandler(Event_DownloadFileCompleted);

                Uri _Address = new Uri(vUrl);
                // Returns at once; installation continues in Event_DownloadFileCompleted, and the
                // download overwrites the shared temp zip path.
                vWebClient.DownloadFileAsync(_Address, vFileLocation);
            }
            catch (Exception _ex)
            {
                throw (_ex);
            }
        }

        /// <summary>
        /// Sauvegarde toutes les informations de mise à jour dans le fichier XML distant
        /// </summary>
        /// <exception cref="System.Exception"> Options de connexion au serveur distant non trouvées </exception>
        public void Save()
        {
            try
            {
                // FtpUri, FtpDirectory and NetworkCredential must all be set before Save;
                // otherwise nothing is written or uploaded.
                if (FtpDirectory == null || FtpDirectory == "" || NetworkCredential == null || FtpUri == null || FtpUri == "")
                    throw new Exception("Options de connexion au serveur distant non trouvées");


                // The manifest is written to a temp file named Update.XML, and this name also
                // becomes the name of the uploaded file.
                FileInfo _NewFile = new FileInfo(Path.GetTempPath() + "Update.XML");
                XmlTextWriter _Writer = new XmlTextWriter(_NewFile.FullName, Encoding.UTF8);
                _Writer.Formatting = Formatting.Indented;
                _Writer.WriteStartDocument(true);
                _Writer.WriteStartElement(vRootNode);

                _Writer.WriteElementString("Version", vVersion.ToString());
                _Writer.WriteElementString("VersionTitle", vVersionTitle);
                _Writer.WriteElementString("Url", vUrl);
                // Day, month and year are written without zero padding, for example 3/7/2021,
                // which Fill reads back with the French culture.
                _Writer.WriteElementString("Date", vDate.Day + "/" + vDate.Month + "/" + vDate.Year);
                _Writer.WriteElementString("KeepOptions", vKeepOptions.ToString());
                _Writer.WriteElementString("Text", Text);

                // Executable entries are wrapped in a PostInstall element, and each holds Name
                // then ExecutableRelativePath in the order Fill reads them.
                _Writer.WriteStartElement("PostInstall");
                foreach (Executable _Ex in Executables)
                {
                    _Writer.WriteStartElement("Executable");
                    _Writer.WriteElementString("Name", _Ex.ExecutableTitle);
                    _Writer.WriteElementString("ExecutableRelativePath", _Ex.ExecutablePath);
                    _Writer.WriteEndElement();
                }
                _Writer.WriteEndElement();
                // Closes the root element after PostInstall has been closed.
                _Writer.WriteEndElement();

                _Writer.WriteEndDocument();
                _Writer.Flush();
                _Writer.Close();
                
                //Sauvegarde sur le serveur

                vWebClient = new WebClient();
                vWebClient.Credentials = NetworkCredential;

                string uploadAddress = FtpUri + FtpDirectory + "/" + _NewFile.Name;

                vWebClient.UploadFile(uploadAddress, _NewFile.FullName);
                // The temp manifest is deleted only after UploadFile returns; an upload exception
                // skips this line.
                _NewFile.Delete();
            }
            catch (Exception _ex)
            {
                throw (_ex);
            }
        }

        #region

        public string XmlPath
        {
            get { return vXMLPath; }
            set { vXMLPath = value; }
        }
        public int Version
        {
            get { return vVersion; }
            set { vVersion = value; }
        }
        public string VersionTitle
        {
            get { return vVersionTitle; }
            set { vVersionTitle = value; }
        }
        public string Url
        {
            get { return vUrl; }
            set { vUrl = value; }
        }
        public DateTime Date
        {
            get { return vDate; }
            set { vDate = value; }
        }
        public string Text
        {
            get { return vText; }
            set { vText = value; }
        }
        public WebClient WebClient
        {
            get { return vWebClient; }
        }
        public string FtpUri
        {
            get { return vFtpUri; }
            set
            {
                if (value != null && !value.Contains("ftp://")) value = "ftp://" + value;

                vFtpUri = value;
            }
        }
        public string FtpDirectory { get; set; }
        public NetworkCredential NetworkCredential { get; set; }
        public Executable[] Executables
        {
            get { return vExecutables; }
            set { vExecutables = value; }
        }

        #endregion
        #region Events
        /// <summary>
        /// Raised for download progress and for every installation step. The final event of a run
        /// has IsUpdated set to true, and HasError tells success from failure.
        /// </summary>
        public event OnUpdateChangedHandler UpdateChanged;

        protected virtual void OnUpdateChanged(XmlUpdateEventArgs args)
        {
            // Nothing is raised while no handler is subscribed.
            if (UpdateChanged != null) UpdateChanged(this, args);
        }

        /// <summary>
        /// Progress events set IsDownloading, so subscribers can replace their text rather than add
        /// to it, as the form does.
        /// </summary>
        private void Event_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            XmlUpdateEventArgs _Args = new XmlUpdateEventArgs();
            _Args.DownloadPercentage = e.ProgressPercentage;
            _Args.IsDownloading = true;
            _Args.MessageToDisplay = "\r\nTéléchargement de la mise à jour " + this.vVersionTitle;
            this.OnUpdateChanged(_Args);
        }

        /// <summary>
        /// Runs in stages. Each failing stage raises one event with HasError and IsUpdated true and
        /// then returns. A single _Args object is reused for every event, so flags set by one event
        /// stay set in the next.
        /// </summary>
        private void Event_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            #region GETPATH

            string _Dir;
            XmlUpdateEventArgs _Args = new XmlUpdateEventArgs();

            try
            {
                // The registry is read before the download result is checked, so a missing install
                // path is reported even when the download itself failed or was cancelled.
                _Dir = PhoenixPath;

                _Args.IsDownloading = false;
                _Args.IsUpdated = false;
                _Args.MessageToDisplay = "\r\nRépertoire d'installation: " + _Dir;

                this.OnUpdateChanged(_Args);
            }
            catch (Exception _ex)
            {
                _Args.MessageToDisplay = string.Format("\r\nImpossible de trouver les fichiers de Phoenix Suite dans la base de registre! [{0}]", _ex.Message);
                _Args.HasError = true;
                _Args.IsUpdated = true;
                this.OnUpdateChanged(_Args);
                return;
            }
            #endregion

            #region EXTRACT
            if (e.Cancelled || e.Error != null)
            {
                // A cancelled download has no Error, so the message shows "annulé" instead of an
                // exception message.
                _Args.MessageToDisplay = string.Format("\r\nImpossible de télécharger la mise à jour! [{0}]", e.Error != null ? e.Error.Message : "annulé");
                _Args.HasError = true;
                _Args.IsUpdated = true;
                this.OnUpdateChanged(_Args);
                return;
            }
            DirectoryInfo _NewDir;
            try
            {
                FastZip _Zip = new FastZip();
                // Drops the four characters of ".zip" to get the extraction folder next to the
                // temp zip.
                string _NewDirName = vFileLocation.Remove(vFileLocation.Length - 4);

                _Zip.ExtractZip(vFileLocation, _NewDirName, "");

                _NewDir = new DirectoryInfo(_NewDirName);

                _Args.MessageToDisplay = "\r\nFichiers décompressés.";
                OnUpdateChanged(_Args);
            }
            catch (Exception _ex)
            {
                _Args.MessageToDisplay = string.Format("\r\nImpossible de décompresser les fichiers! [{0}]", _ex.Message);
                _Args.HasError = true;
                _Args.IsUpdated = true;
                this.OnUpdateChanged(_Args);
                return;
            }
            #endregion

            #region COPY
            // GetFiles lists only the top-level files of the extraction folder, so files inside
            // subfolders of the archive are not copied.
            foreach (FileInfo _Fi in _NewDir.GetFiles())
            {
                try
                {
                    // Existing files in the install folder are overwritten.
                    _Fi.CopyTo(_Dir + "\\" + _Fi.Name, true);

                    _Args.MessageToDisplay = "\r\nCopie de " + _Fi.Name + ".";
                    OnUpdateChanged(_Args);

                }
                catch (Exception)
                {
                    // A failed copy of the updater's own executable or of its zip library is
                    // skipped; any other failed copy aborts the update.
                    if (_Fi.Name != "ICSharpCode.SharpZipLib.dll" && _Fi.Name != "PhoenixUpdate.exe")
                    {
                        _Args.MessageToDisplay = "\r\nImpossible de copier " + _Fi.Name + "!";
                        _Args.IsUpdated = true;
                        _Args.HasError = true;
                        this.OnUpdateChanged(_Args);
                        return;
                    }
                }
            }
            #endregion

            #region KEEPOPTIONS
            // When the manifest says not to keep options, Options.srz is removed from the install
            // folder. File.Delete does not throw if that file is absent.
            if (!vKeepOptions)
            {
                try
                {
                    File.Delete(_Dir + "\\Options.srz");
                    _Args.MessageToDisplay = "\r\nEffacement des options.";
                    OnUpdateChanged(_Args);
                }
                catch (Exception)
                {
                    _Args.MessageToDisplay = "\r\nImpossible de traiter le fichier d'options!";
                    _Args.IsUpdated = true;
                    _Args.HasError = true;
                    this.OnUpdateChanged(_Args);
                    return;
                }
            }
            #endregion

            #region RUNTIMEPROCESS
            string _ExtractedFilePath;
            try
            {
                // Executable titles are added to this message, which is sent once in the final
                // success event.
                _Args.MessageToDisplay = "\r\nMise à jour terminée. Dernières opérations: \r\n";
                foreach (Executable _Ex in Executables)
                {
                    _Args.MessageToDisplay += _Ex.ExecutableTitle + "\r\n";

                    // GetFullPath resolves "..", and the result must begin with the install
                    // folder. For example, with "C:\Phoenix\" a path of "..\x.exe" gives
                    // "C:\x.exe", which throws. The catch below then reports an error, while
                    // executables started earlier keep running.
                    _ExtractedFilePath = Path.GetFullPath(_Dir + "\\" + _Ex.ExecutablePath);
                    if (!_ExtractedFilePath.StartsWith(Path.GetFullPath(_Dir)))
                        throw new ArgumentException("Chemin hors du répertoire d'installation: " + _Ex.ExecutablePath);

                    Process.Start(_ExtractedFilePath);
                }
                // Cleanup errors are swallowed, so a leftover temp zip or folder does not turn a
                // finished update into a failure.
                try
                {
                    File.Delete(vFileLocation);
                    Directory.Delete(vFileLocation.Remove(vFileLocation.Length - 4), true);
                }
                catch (Exception) { }

                _Args.IsUpdated = true;
                _Args.HasError = false;
                this.OnUpdateChanged(_Args);
            }

            catch (Exception)
            {
                _Args.MessageToDisplay = "\r\nImpossible d'exécuter les opérations complémentaires!\r\n";
                _Args.IsUpdated = true;
                _Args.HasError = true;
                this.OnUpdateChanged(_Args);
            }
            #endregion

        }
        #endregion

        #region Properties
        /// <summary>
        /// Reads the Path value under HKCU\Software\Phoenix and adds a trailing backslash. A
        /// missing key leaves _Key null and throws, which both callers catch.
        /// </summary>
        public string PhoenixPath
        {
            get
            {
                RegistryKey _Key = Registry.CurrentUser.OpenSubKey(@"Software\Phoenix\");
                return (string)_Key.GetValue("Path") + "\\";
            }
        }
        #endregion
    }

    public struct Executable
    {
        /// <summary>
        /// ExecutableTitle is shown in the final message; ExecutablePath is relative to the install
        /// folder and is started after the copy.
        /// </summary>
        public string ExecutablePath, ExecutableTitle;
    }

    public delegate void OnUpdateChangedHandler(object sender, XmlUpdateEventArgs e);

    /// <summary>Évènement de mise à jour</summary>
    public class XmlUpdateEventArgs : EventArgs
    {
        public bool IsDownloading { get; set; }
        public int DownloadPercentage { get; set; }
        public string MessageToDisplay { get; set; }
        public bool IsUpdated { get; set; }
        public bool HasError { get; set; }
    }
}

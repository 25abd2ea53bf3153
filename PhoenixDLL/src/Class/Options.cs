/*
 * Holds the application's settings as one process-wide object: calendar colours and fonts, the
 * first hour shown in the day view, the database path and backup flags, the prescription print
 * header, menu layout and interface choices. GetInstance builds that object on first use. It reads
 * the file named by RegistryManager.Option and falls back to a new instance with default field
 * values when reading fails. Dispose and the finalizer hand the object back to the base
 * Serializer. Some setters raise OptionChanged or RestartNeeded, and IsEventable gates most of
 * them. SavedOptions copies part of the settings so that Undo can write them back with events
 * switched off.
 */
using System;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.ComponentModel;
using System.Drawing.Design;

using Utils.Logs;
using Utils.Misc;
using Components.TypeEditors;
using Components.TypeEditors.GUI;

using PhoenixNews.GUI;

namespace PhoenixDLL.Class
{
    /// <summary>
    /// Every field that lacks NonSerialized goes into the options file, IsEventable's flag
    /// included. The printer settings and the two event delegates are excluded, so the
    /// printer-settings getters rebuild their objects whenever the field is null.
    /// </summary>
    [Serializable]
    public class Options:Serializer,IDisposable
    {
        /// <summary>
        /// Indique le chemin d'accès au fichier Options.srz contenant les dernieres options
        /// </summary>
        public static readonly string FILEPATH=ApplicationPath.CommandPath +"\\Options.srz";
        public const string VERSION = "BETA 0.9.14 V3";
        public const int VERSIONWEIGHT = 9143;
        public const string WEBSITE="http://www.cabinet-medical.example/";
        /// <summary>
        /// Cached singleton returned by GetInstance and Instance. The parameterless constructor
        /// assigns it before processing the registry, and GetInstance assigns it in each of its
        /// load branches.
        /// </summary>
        private static Options _Options = null;
        /// <summary>
        /// Constructeur interne
        /// </summary>
        protected Options() :base(FILEPATH)
        {
            
                //L'initialisation doit démarrer par la clé de base de la base pour obtenir le chemin d'accès 
                //à la derniere base chargée.
                // The registry reads the path through Instance, which must already be this object.
                _Options = this;
                RegistryManager.ProcessRegistry();
                              
            
        }
        /// <summary>
        /// Démarre l'options à partir du fichier d'options spécifié
        /// </summary>
        /// <param name="_Path"></param>
        protected Options(string _Path) : base(_Path)
        {
            
        }
        /// <summary>
        /// Destructeur
        /// </summary>
        ~Options()
        {
            // Passes the object back to the base Serialize when it is finalized, so settings are
            // written even if Dispose was never called.
            Serialize(this);
        }
        /// <summary>
        /// Récupère l'instance courante de l'objet
        /// </summary>
        /// <returns></returns>
        public static Options GetInstance()
        {
            
                // The registry is read on every call, including when an instance is already
                // cached. The path only matters on the first call.
                string OptionPath=RegistryManager.Option;
                // Only the first call loads anything. Every later call returns the same cached
                // object.
                if (_Options == null)
                {
                    try
                    {
                        // Restores the saved settings from the registry path. A file holding some
                        // other type fails the cast and lands in the general catch below.
                        _Options = (Options)Serializer.Deserialize(OptionPath);
                    }
                    catch (FileNotFoundException)
                    {
                        // With no file at that path, a new object keeps the same path and starts
                        // from the field defaults. This constructor neither assigns _Options nor
                        // touches the registry, so the assignment here is what caches it.
                        _Options = new Options(OptionPath);
                    }
                    catch (Exception)
                    {
                        // Any other failure, such as an unreadable file or a failed cast, falls
                        // back to the constructor based on FILEPATH. That constructor registers
                        // itself as _Options and processes the registry. This catch must follow
                        // the FileNotFoundException one, or the more specific case would never be
                        // reached.
                        _Options = new Options();
                    }
                }

                // May return an object built from defaults rather than from saved settings.
                // Callers cannot tell which branch ran.
                return _Options;
            
        }
        
        /// <summary>
        /// Category groups the property in the property grid, DisplayName is the label shown there
        /// and Description is the help text. The same pattern applies to every browsable property
        /// below, while Browsable(false) hides a property from the grid without changing how it
        /// serializes.
        /// </summary>
        [Category("Affichage du mois - Header")]
        [Description("Initialise la couleur de font du header")]
        [DisplayName("Couleur de fond du header")]
        public Color HeaderBackColor
        {
            get
            {
                return vHeaderBackColor;
            }
            set
            {
                vHeaderBackColor = value;
            }
        }
        [Category("Affichage du mois - Header")]
        [DisplayName("Couleur du texte du header")]
        [Description("Initialise la couleur du texte du header")]
        public Color HeaderTextColor
        {
            get
            {
                return vHeaderTextColor;
            }
            set
            {
                vHeaderTextColor = value;
            }
        }
        [Category("Affichage du mois - Header")]
        [DisplayName("Police du header")]
        [Description("Initialise la police du texte du header")]
        public Font HeaderTextFont
        {
            get
            {
                return vHeaderTextFont;
            }
            set
            {
                vHeaderTextFont = value;
            }
        }
        [Category("Affichage du mois - Header Jours")]
        [DisplayName("Couleur de fond du header de jour")]
        [Description("Initialise la couleur de fond du header des jours")]
        public Color HeaderDayBackColor
        {
            get
            {
                return vHeaderDayBackColor;
            }
            set
            {
                vHeaderDayBackColor = value;
            }
        }
        [Category("Affichage du mois - Header Jours")]
        [DisplayName("Couleur du texte du header de jour")]
        [Description("Initialise la couleur du texte du header des jours")]
        public Color HeaderDayTextColor
        {
            get
            {
                return vHeaderDayTextColor;
            }
            set
            {
                vHeaderDayTextColor = value;
            }
        }
        [Category("Affichage du mois - Header Jours")]
        [DisplayName("Police du header de jour")]
        [Description("Initialise la police d'écriture du header des jours")]
        public Font HeaderDayTextFont
        {
            get
            {
                return vHeaderDayFont;
            }
            set
            {
                vHeaderDayFont = value;
            }
        }
        [Category("Affichage du mois - Jours")]
        [DisplayName("Couleur de fond des jours")]
        [Description("Initialise la couleur de fond des jours")]
        public Color DaysBackColor
        {
            get
            {
                return vDaysBackColor;
            }
            set
            {
                vDaysBackColor = value;
            }
        }
        [Category("Affichage du mois - Jours")]
        [DisplayName("Couleur du texte de jours")]
        [Description("Initialise la couleur de fond des jours")]
        public Color DaysTextColor
        {
            get
            {
                return vDaysTextColor;
            }
            set
            {
                vDaysTextColor = value;
            }
        }
        [Category("Affichage du mois - Jours")]
        [DisplayName("Couleur de la bordure des jours")]
        [Description("Initialise la couleur de la bordure des jours")]
        public Color DaysBorderColor
        {
            get
            {
                return vDaysBorderColor;
            }
            set
            {
                vDaysBorderColor = value;
            }
        }
        [Category("Affichage du mois - Jours")]
        [DisplayName("Couleurs des jours hors mois")]
        [Description("Initialise le couleur de fond des jours hors du mois")]
        public Color DaysNonInMonthColor
        {
            get
            {
                return vDaysNonInMonthColor;
            }
            set
            {
                vDaysNonInMonthColor = value;
            }
        }
        [Category("Affichage du mois - Jours")]
        [DisplayName("Police des jours")]
        [Description("Initialise la police d'affichage des jours")]
        public Font DaysTextFont
        {
            get
            {
                return vDaysFont;
            }
            set
            {
                vDaysFont = value;
            }
        }
        [Category("Affichage du mois - Aujourd'hui")]
        [DisplayName("Couleur d'aujourd'hui")]
        [Description("Initialise la couleur du jour d'aujourd'hui")]
        public Color TodayBackColor
        {
            get
            {
                return vToday;
            }
            set
            {
                vToday = value;
            }
        }
        [Category("Affichage du jour")]
        [DisplayName("Couleur 1 de fondu d'un rendez-vous")]
        [Description("Initialise le couleur de fondu pour le rendez-vous")]
        public Color FirstMeetingFadeColor
        {
            get
            {
                return vFadeColor1;
            }
            set
            {
                vFadeColor1 = value;
            }
        }
        [Category("Affichage du jour")]
        [DisplayName("Couleur 2 de fondu d'un rendez-vous")]
        [Description("Initialise la deuxième couleur de fond d'un rendez-vous")]
        public Color SecondMeetingFadeColor
        {
            get {
                return vFadeColor2;
            }
            set {
                vFadeColor2 = value;
            }
        }
        [Category("Affichage du jour")]
        [DisplayName("Couleur d'écriture dans un rendez-vous")]
        [Description("Initialise la couleur d'écriture dans un rendez-vous")]
        public Color MeetingTextColor
        {
            get {
                return vMeetingTextColor;
            }
            set {
                vMeetingTextColor = value;
            }
        }
        [Category("Affichage du jour")]
        [DisplayName("Police d'écriture dans un rendez-vous")]
        [Description("Initialise la police d'écriture d'un rendez-vous")]
        public Font MeetingTextFont
        {
            get {
                return vMeetingTextFont;
            }
            set {
                vMeetingTextFont = value;
            }
        }
        [Category("Affichage du jour")]
        [DisplayName("Couleur de fond d'une heure sans rendez-vous")]
        [Description("Initialise la couleur d'affichage d'une heure hors rendez-vous")]
        public Color NonMeetingBackColor
        {
            get {
                return vNonMeetingBackColor;
            }
            set {
                vNonMeetingBackColor = value;
            }
        }
        /// <summary>
        /// The grid edits this hour through UIHourEditor and passes text back to the setter, while
        /// the stored value stays a DateTime.
        /// </summary>
        [Category("Affichage du jour")]
        [DisplayName("Première heure à afficher dans le jour")]
        [Description("Initialise la première heure à afficher dans la jour")]
        [Editor(typeof(UIHourEditor), typeof(UITypeEditor))]
        public string FirstHourToDisplayString
        {
            get
            {
                // Only the time part is shown, formatted for the current culture. The default of
                // 08:30 on 1 January of year 1 shows as "08:30" under a French culture.
                return this.vFirstHourToDisplay.ToShortTimeString();
            }
            set
            {                
                try
                {
                    // Parsing a time-only string such as "09:15" gives today's date at 09:15, so
                    // after any edit the date part is no longer year 1. If Parse throws, the field
                    // keeps its previous value.
                    this.vFirstHourToDisplay = DateTime.Parse(value);
                    // Raises OptionChanged whether or not IsEventable is set. The Deck and
                    // image-size setters check that flag first.
                    this.OnOptionChanged();
                }
                catch (Exception _Exception)
                {
                    // Logs the parse message, then rethrows with the original stack so the grid
                    // can reject the entry.
                    Log.Instance.Write(_Exception.Message,this, LogType.Information|LogType.Error);
                    throw;
                }
                

            }
        }

        [Category("Affichage du jour")]
        [DisplayName("Sensibilité de la molette de la souris")]
        [Description("Indique le nombre de lignes qui défilent au roulement de la molette de la souris")]
        public int LinesToWheel
        {
            get
            {
                return this.vLineToWheel;
            }
            set
            {
                this.vLineToWheel = value;
            }
        }

        /// <summary>
        /// Hidden from the grid. It gives code the raw DateTime behind the editable string, with no
        /// formatting or parsing.
        /// </summary>
        [Browsable(false)]
        public DateTime FirstHourToDisplayDateTime
        {
            get { return vFirstHourToDisplay; }
        }

        [Category("Base de données")]
        [DisplayName("[Expert] Chemin de la base de données")]
        [Description("[Expert] Initialise le path de la base de données")]
        [Editor(typeof(UIPathEditor),typeof(UITypeEditor))]
        public string Path
        {
            get
            {
                return vBDPath;
            }
            set
            {
                // Only a path to an existing file is accepted. Otherwise FileNotFoundException is
                // thrown and vBDPath is left as it was.
                if (File.Exists(value))
                {
                    // Setting the current path again does nothing: no registry processing and no
                    // restart request.
                    if (vBDPath != value)
                    {
                        vBDPath = value;
                        // Runs after the assignment, because the registry processing reads through
                        // Instance and must see the new path.
                        RegistryManager.ProcessRegistry();
                        // SavedOptions.Undo clears IsEventable before restoring Path, so an undo
                        // never asks for a restart.
                        if (this.vEventable)
                        {
                            this.OnRestartNeeded();
                        }
                    }
                }
                else
                {
                    throw new FileNotFoundException("Le fichier indiqué n'existe pas!", value);
                }
            }
        }

        /// <summary>
        /// Read-only in the grid, but code can still set it. It starts as today's date at midnight
        /// when the object is constructed.
        /// </summary>
        [Category("Base de données")]
        [DisplayName("Dernière sauvegarde de la base de données")]
        [Description("Dernière sauvegarde de la base de données")]
        [ReadOnly(true)]
        public DateTime LastDBSave 
        { 
            get
            {
                return this.vLastSave;
            }
            set
            {
                this.vLastSave = value; 
            }

        }

        [Category("Base de données")]
        [DisplayName("[Expert] Vérification de dernière sauvegarde")]
        [Description("[Expert] Vérifie s'il faut faire une nouvelle sauvegarde de la base de données")]

        public bool AutomaticDBSave
        {
            get
            {
                return this.vAutomaticSave;
            }
            set
            {
                this.vAutomaticSave = value;
            }
        }

        [Category("Base de données")]
        [DisplayName("[Expert] Test avant de faire un ajout dans le base de données")]
        [Description("[Expert] Indique s'il faut faire un test avant un ajout dans la base de données")]
        public bool TestBeforeAdd
        {
            get
            {
                return this.vTestBeforeAdd;
            }
            set
            {
                this.vTestBeforeAdd = value;
            }
        }


        [Category("Impressions - Prescriptions")]
        [DisplayName("Texte d'entête des prescriptions")]        
        [Description("Initialise le texte pour l'entête d'impression des prescriptions")]
        [Editor(typeof(UILongTextEditor),typeof(UITypeEditor))]
       
        public string PrintPrescriptionHeader
        {
            // The order of the two replacements matters. "A\nB\r\nC" first becomes "A\nB\nC" and
            // then "A\r\nB\r\nC". Doing it the other way round would turn "\r\n" into "\r\r\n".
            get
            {
                // Every line break, whether stored as "\n" or "\r\n", comes out as one "\r\n".
                return vPrintPrescriptionHeader.Replace("\r\n", "\n").Replace("\n", "\r\n");
            }
            set
            {
                vPrintPrescriptionHeader = value;
            }
        }

        [Category("Impressions - Prescriptions")]
        [DisplayName("Police de caractère d'entête des prescriptions")]
        [Description("Initialise la police d'écriture du headr de prescription")]
        public Font FontPrescriptionHeader
        {
            get
            {
                return vPrintPrescriptionFont;
            }
            set
            {
                vPrintPrescriptionFont = value;
            }
        }
        [Browsable(false)]
        public PrinterSettings PrinterSettingsPrescriptions
        {
            get
            {
                // The NonSerialized field can be null after loading. The assignment inside ??
                // stores the new PrinterSettings, so every later call returns that same object,
                // built for the default printer.
                return vPrinterSettingsPrescriptions ?? (vPrinterSettingsPrescriptions = new PrinterSettings());
            }

            set
            {
                vPrinterSettingsPrescriptions = value;
            }
        }

        [Browsable(false)]
        public PrinterSettings PrinterSettingsMeetings
        {
            get
            {
                // Same lazy rebuild as the prescription settings, kept in a separate object so the
                // two print jobs can use different printers.
                return vPrinterSettingsMeetings ?? (vPrinterSettingsMeetings = new PrinterSettings());
            }

            set
            {
                vPrinterSettingsMeetings = value;
            }
        }

        /// <summary>
        /// Hidden from the grid and true by default. It is persisted with the other fields, and
        /// SavedOptions copies and restores it.
        /// </summary>
        [Browsable(false)]
        public bool IsFirstInstance
        {
            get
            {
                
                    return this.vFirstInstance;
                
            }

            set
            {
                
                    this.vFirstInstance = value;
                
            }
        }

        /// <summary>
        /// Alias pour GetInstance
        /// </summary>
        [Browsable(false)]
        public static Options Instance
        {
            // Each read goes through GetInstance, which reads the registry again before returning
            // the cached object.
            get
            {
                return GetInstance();
            }
        }

        /// <summary>
        /// Indique s'il faut déclencher un évenement à chaque fois qu'une options est sauvée
        /// </summary>
        [Browsable(false)]
        public bool IsEventable
        {
            // While false, the Deck and image-size setters raise no OptionChanged and Path raises
            // no RestartNeeded. FirstHourToDisplayString still raises its event.
            get
            {
                return this.vEventable;
            }

            set
            {
                this.vEventable = value;
            }
        }

        #region Men menus
        /// <summary>
        /// Teneur des menus Stata
        /// </summary>
        [Browsable(false)]
        public StataMenu StataMenu { get => vStataMenu; set => vStataMenu = value; }
        /// <summary>
        /// Teneur des menus Poto
        /// </summary>
        [Browsable(false)]
        public PotoMenu PotoMenu { get => vPotoMenu; set => vPotoMenu = value; }
        /// <summary>
        /// Teneur des menus Paga
        /// </summary>
        [Browsable(false)]
        public PagaMenu PagaMenu { get => vPagaMenu; set => vPagaMenu = value; }
        /// <summary>
        /// Teneur des menus Pata
        /// </summary>
        [Browsable(false)]
        public PataMenu PataMenu { get => vPataMenu; set => vPataMenu = value; }
        /// <summary>
        /// Teneur des menus Pega
        /// </summary>
        [Browsable(false)]
        public PegaMenu PegaMenu { get => vPegaMenu; set => vPegaMenu = value; }
        #endregion

        [Category("Interface utilisateur")]
        [Description("Indique si le menu latéral est visible ou non")]
        [DisplayName("Visibilité du menu latéral")]
        public bool DeckVisible 
        {
            get => vDeckVisible;
            set {
                // The event fires only on a real change. Assigning the current value again is
                // silent.
                if (this.vDeckVisible != value)
                {
                    this.vDeckVisible = value;

                    if (this.vEventable)
                    {
                        this.OnOptionChanged();
                    }
                }
            }
        }

        [Category("Interface utilisateur")]
        [Description("Indique si le menu d'options est visible dans chaque fenêtre")]
        [DisplayName("Visibilité du menu options")]
        [Browsable(false)]
        public bool OptionsMenuVisible 
        {
            get => this.vOptionsOnEachSoft;
            set => this.vOptionsOnEachSoft = value;
        }


        [Category("Interface utilisateur")]
        [Description("Indique la position du menu latéral")]
        [DisplayName("Position du menu latéral")]
        public DeckPosition DeckPosition 
        {
            get => vDeckPosition;
            set {
                if (this.vDeckPosition != value)
                {
                    this.vDeckPosition = value;

                    if (this.vEventable)
                    {
                        this.OnOptionChanged();
                    }
                }
            }
        }

        [Category("Interface utilisateur")]
        [Description("Indique la taille des images des menus nomades")]
        [DisplayName("Taille des images des menus nomades")]
        public Size MenuImageScalingSize
        {
            get => vMenuImageScalingSize;
            set {
                // Unlike the Deck setters, this one stores and notifies on every assignment, even
                // when the Size is unchanged.
                this.vMenuImageScalingSize = value;
                if (this.vEventable)
                {
                    this.OnOptionChanged();
                }
            }
        }

        /// <summary>
        /// No validation: any string, empty included, is stored and used as given. The default is
        /// the euro sign.
        /// </summary>
        [Category("Divers")]
        [DisplayName("Signe de la monnaie à utiliser")]
        [Description("Indique le signe ou l'abréviation à utiliser pour les affichages monétaires")]
        public String MoneySign 
        {
            get => vMoneySign;
            set => vMoneySign = value;
        }


        /// <summary>
        /// Picks between the list view and the tree view for the news items. The ViewMode type
        /// comes from PhoenixNews.GUI.
        /// </summary>
        [Category("Nouvelles")]
        [DisplayName("Mode d'affichage la liste des nouvelles")]
        [Description("Indique le mode d'affichage la liste des nouvelles (La vue est soit une liste (DataGridView) soit un arbre (TreeView)")]
        public ViewMode ViewMode
        {
            get => vViewMode;
            set => vViewMode=value;
        }

        #region IDisposable Members

        /// <summary>
        /// Disposing only writes the options through the base Serialize. No other resource is
        /// released.
        /// </summary>
        public void Dispose()
        {
            Serialize(this);
        }

        #endregion
        #region Attributs
        /// <summary>
        /// Backing field for OptionsMenuVisible. It starts false because it has no initializer.
        /// </summary>
        private bool vOptionsOnEachSoft;
        private ViewMode vViewMode;
        private bool vFirstInstance = true;
        /// <summary>
        /// Starts true. Undo in SavedOptions turns it off while restoring and back on afterwards.
        /// </summary>
        private bool vEventable = true;

        //Apparences:
        //Mois
        //Header:
        protected Color vHeaderBackColor = Color.White;
        protected Color vHeaderTextColor = Color.Black;
        /// <summary>
        /// The getter returns this same Font object, so callers share it rather than receiving a
        /// copy.
        /// </summary>
        protected Font vHeaderTextFont = new Font("Times New Roman", 12F);
        //Header Jours
        protected Color vHeaderDayBackColor = Color.White;
        protected Color vHeaderDayTextColor = Color.Black;
        protected Font vHeaderDayFont = new Font("Times New Roman",12F);
        //Jours:
        protected Color vDaysBackColor = Color.White;
        protected Color vDaysTextColor = Color.Black;
        protected Color vDaysBorderColor = Color.Silver;
        protected Color vDaysNonInMonthColor = Color.Silver;
        protected Font vDaysFont = new Font("Times New Roman",12F);
        //Aujourd'hui
        protected Color vToday = Color.Tomato;
        //Jour:
        //Rdv:
        protected Color vFadeColor1 = SystemColors.ActiveCaption;
        protected Color vFadeColor2 = SystemColors.ActiveBorder;
        protected Color vMeetingTextColor = Color.Black;
        protected Font vMeetingTextFont = new Font("Times New Roman", 12F);
        
        protected Color vNonMeetingBackColor = Color.White;
        /// <summary>
        /// Only the time of day matters here. Year 1, month 1, day 1 at 08:30 shows as the first
        /// hour of the day view.
        /// </summary>
        protected DateTime vFirstHourToDisplay = new DateTime(1, 1, 1, 8, 30, 0);
        /// <summary>
        /// LinesToWheel stores whatever it is given, so zero or negative values are kept as they
        /// are.
        /// </summary>
        protected int vLineToWheel=1;
        

        //BD:
        
        protected string vBDPath = ApplicationPath.CommandPath + "\\GestionPatient.mdb";
        /// <summary>
        /// Set when the object is constructed. Code can overwrite it through LastDBSave.
        /// </summary>
        protected DateTime vLastSave = DateTime.Today;
        protected bool vAutomaticSave= true;
        protected bool vTestBeforeAdd = true;

        //Impression:
        //Prescription
        private string vPrintPrescriptionHeader = "";
        private Font vPrintPrescriptionFont = new Font("Times New Roman", 8);
        // Mono's PrinterSettings cannot be serialised (its resolution list is not Serializable), so
        // the two printer settings stay out of the options file and start from the default printer.
        [NonSerialized]
        private PrinterSettings vPrinterSettingsPrescriptions = new PrinterSettings();
        [NonSerialized]
        private PrinterSettings vPrinterSettingsMeetings = new PrinterSettings();

        //Stata:
        private StataMenu vStataMenu = new StataMenu();
        //Poto:
        private PotoMenu vPotoMenu = new PotoMenu();
        //Paga:
        private PagaMenu vPagaMenu = new PagaMenu();
        //Pata:
        private PataMenu vPataMenu = new PataMenu();
        //Pega:
        private PegaMenu vPegaMenu = new PegaMenu();
        // Présentation:
        // Menus
        private Boolean vDeckVisible = true;
        /// <summary>
        /// The lateral menu sits at the DeckPosition.Bas position unless the user changes it.
        /// </summary>
        private DeckPosition vDeckPosition = DeckPosition.Bas;
        // Images
        private Size vMenuImageScalingSize = new Size(25, 25);
        // Divers
        private string vMoneySign = "€";
        #endregion
        /// <summary>
        /// Subscribers are never written to the options file. After loading, this field stays null
        /// until handlers are added again.
        /// </summary>
        [NonSerialized]
        private OnOptionChangedHandler DelegateOptionChangedHandler;
        [Browsable(false)]
        public event OnOptionChangedHandler OptionChanged
        {
            // Explicit accessors over the NonSerialized field keep the subscriber list out of
            // serialization. A field-like event would put it in a serialized backing field.
            add
            {
                DelegateOptionChangedHandler += value;
            }

            remove
            {
                DelegateOptionChangedHandler -= value;
            }
        }
        protected virtual void OnOptionChanged()
        {
            // The null check covers the case with no subscribers. Each raise passes a new, empty
            // EventArgs.
            if (DelegateOptionChangedHandler != null)
            {
                DelegateOptionChangedHandler(this, new EventArgs());
            }
        }

        [NonSerialized]
        private OnRestartNeededHandler DelegateOnRestartNeeded;
        [Browsable(false)]

        public event OnRestartNeededHandler RestartNeeded 
        {
            add
            {
                DelegateOnRestartNeeded += value;
            }
            remove
            {
                DelegateOnRestartNeeded -= value;
            }
        }

        /// <summary>
        /// Raised only by the Path setter, and only when IsEventable is true and the path really
        /// changed.
        /// </summary>
        protected virtual void OnRestartNeeded()
        {
            if (DelegateOnRestartNeeded != null)
            {
                DelegateOnRestartNeeded(this, new EventArgs());
            }
        }

        /// <summary>
        /// Compte combien il y a déja de lignes de renseignée dans une fiche spécifique
        /// </summary>
        /// <param name="_CardNumber"></param>
        /// <returns></returns>
        protected int CountCardNumber(int _CardNumber)
        {
            
                // Counts rows through a saved query chosen by card number, against the database at
                // the current Path.
                string bstrConnection;//chaine de connexion 
                string cstrConnection;//chaine de connexion 
                string string_connection;//chaine commune de connexion 
                OleDbConnection conn;
                OleDbCommand command;
                int Total;
                int Return;
                try
                {
                    bstrConnection = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"";
                    cstrConnection = GetInstance().Path;
                    // The path is wrapped in double quotes. For a Path of C:\Data\Base.mdb the
                    // source part reads Data Source="C:\Data\Base.mdb".
                    string_connection = bstrConnection + cstrConnection + "\"";
                    conn = new OleDbConnection(string_connection);
                    // Cards 1 to 4 map to the queries COUNT_FicheSupp1 to COUNT_FicheSupp4. Any
                    // other number throws ArgumentException before a connection is opened.
                    switch (_CardNumber)
                    {
                        case 1:
                            command = new OleDbCommand("COUNT_FicheSupp1", conn);
                            break;
                        case 2:
                            command = new OleDbCommand("COUNT_FicheSupp2", conn);
                            break;
                        case 3:
                            command = new OleDbCommand("COUNT_FicheSupp3", conn);
                            break;
                        case 4:
                            command = new OleDbCommand("COUNT_FicheSupp4", conn);
                            break;
                        default:
                            throw new ArgumentException("Veuillez choisir un nombre entre 1 et 4 inclus","_CardNumber");
                           
                    }
                    // StoredProcedure makes OleDb call the saved query by name, with no SQL text.
                    command.CommandType = System.Data.CommandType.StoredProcedure;
                    OleDbDataAdapter ad = new OleDbDataAdapter(command);
                    conn.Open();
                    // The unboxing cast needs the query to return a 32-bit integer. Any other
                    // scalar type, or no result, throws here.
                    Total = (int)command.ExecuteScalar();
                    conn.Close();
                    Return = Total;

                }
                catch (Exception)
                {

                    // Rethrows without wrapping, so callers see the original exception and stack.
                    throw;
                }
                return Return;
            

        }

        /// <summary>
        /// Efface les champs deja renseignés d'une fiche spécifiée
        /// </summary>
        /// <param name="_CardNumber"></param>
        /// <param name="_IsSkipped"></param>
        protected void ClearCardNumber(int _CardNumber, bool _IsSkipped)
        {
            // When _IsSkipped is false the method does nothing and the user is not asked.
            if (_IsSkipped)
            {
                // A modal question. Only an explicit Yes goes on to clear the card.
                DialogResult Result = MessageBox.Show("Cette fiche contient déjà des informations.Faut-il toutes les effacer?", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (Result == DialogResult.Yes)
                {
                    string bstrConnection = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"";
                    string cstrConnection = GetInstance().Path;
                    string string_connection = bstrConnection + cstrConnection + "\"";
                    OleDbConnection conn = new OleDbConnection(string_connection);
                    OleDbCommand command;
                    // Cards 1 to 4 map to CLEAR_FicheSupp1 to CLEAR_FicheSupp4. The number is
                    // checked only after the user answers Yes, so an invalid number with a No
                    // answer passes silently.
                    switch (_CardNumber)
                    {
                        case 1:
                            command = new OleDbCommand("CLEAR_FicheSupp1", conn);
                            break;
                        case 2:
                            command = new OleDbCommand("CLEAR_FicheSupp2", conn);
                            break;
                        case 3:
                            command = new OleDbCommand("CLEAR_FicheSupp3", conn);
                            break;
                        case 4:
                            command = new OleDbCommand("CLEAR_FicheSupp4", conn);
                            break;
                        default:
                            throw new ArgumentException("Veuillez choisir un nombre entre 1 et 4 inclus", "_CardNumber");
                           
                    }
                    command.CommandType = System.Data.CommandType.StoredProcedure;
                    OleDbDataAdapter ad = new OleDbDataAdapter(command);
                    conn.Open();
                    // The count of affected rows is discarded. Success is judged only by the
                    // absence of an exception.
                    command.ExecuteNonQuery();
                    conn.Close();
                }
            }
        }
    }

    
    /// <summary>
    /// Snapshot of part of the current options, taken on construction. Undo writes it back to the
    /// shared instance.
    /// </summary>
    [Serializable]
    public class SavedOptions
    {
        /// <summary>
        /// Takes the snapshot at once, so the object holds the values as they were at creation
        /// time.
        /// </summary>
        public SavedOptions()
        {
            this.Save();
        }
        /// <summary>
        /// When collected, turns Options events back on whether or not Undo ran, through Instance,
        /// which can still trigger a load.
        /// </summary>
        ~SavedOptions()
        {
            Options.Instance.IsEventable = true;//Restoration de l'option
        }

        /// <summary>
        /// Not every option is copied: the first hour, the lateral menu settings, the image size,
        /// the Stata, Poto and Paga menus, the meeting printer settings and the database flags are
        /// left out. Fonts, menus and PrinterSettings are reference types, so the snapshot shares
        /// those objects, and changes made inside them are not undone.
        /// </summary>
        public void Save()
        {
            vDaysBackColor = Options.Instance.DaysBackColor;
            vDaysBorderColor = Options.Instance.DaysBorderColor;
            vDaysNonInMonthColor = Options.Instance.DaysNonInMonthColor;
            vDaysTextColor = Options.Instance.DaysTextColor;
            vDaysTextFont = Options.Instance.DaysTextFont;

            vFirstMeetingFadeColor = Options.Instance.FirstMeetingFadeColor;
            vFontPrescriptionHeader = Options.Instance.FontPrescriptionHeader;

            vHeaderBackColor = Options.Instance.HeaderBackColor;
            vHeaderDayBackColor = Options.Instance.HeaderDayBackColor;
            vHeaderDayTextColor = Options.Instance.HeaderDayTextColor;
            vHeaderDayTextFont = Options.Instance.HeaderDayTextFont;
            vHeaderTextColor = Options.Instance.HeaderTextColor;
            vHeaderTextFont = Options.Instance.HeaderTextFont;

            vIsFirstInstance = Options.Instance.IsFirstInstance;

            vMeetingTextColor = Options.Instance.MeetingTextColor;
            vMeetingTextFont = Options.Instance.MeetingTextFont;

            vNonMeetingBackColor = Options.Instance.NonMeetingBackColor;

            vPataMenu = Options.Instance.PataMenu;
            vPath = Options.Instance.Path;
            vPegaMenu = Options.Instance.PegaMenu;
            vPrinterSettingsPrescritions = Options.Instance.PrinterSettingsPrescriptions;
            // Stores the getter's output, so line breaks are already "\r\n" in the snapshot and
            // come back that way.
            vPrintPrescriptionHeader = Options.Instance.PrintPrescriptionHeader;
            vSecondMeetingFadeColor = Options.Instance.SecondMeetingFadeColor;
            vTodayBackColor = Options.Instance.TodayBackColor;
        }
        public void Undo()
        {
            // Turned off first, so restoring Path raises no RestartNeeded while the old values are
            // written back.
            Options.Instance.IsEventable = false;
            Options.Instance.DaysBackColor = vDaysBackColor;
            Options.Instance.DaysBorderColor= vDaysBorderColor;
            Options.Instance.DaysNonInMonthColor = vDaysNonInMonthColor;
            Options.Instance.DaysTextColor = vDaysTextColor;
            Options.Instance.DaysTextFont = vDaysTextFont;

            Options.Instance.FirstMeetingFadeColor = vFirstMeetingFadeColor;
            Options.Instance.FontPrescriptionHeader = vFontPrescriptionHeader;

            Options.Instance.HeaderBackColor = vHeaderBackColor;
            Options.Instance.HeaderDayBackColor = vHeaderDayBackColor;
            Options.Instance.HeaderDayTextColor = vHeaderDayTextColor;
            Options.Instance.HeaderDayTextFont = vHeaderDayTextFont;
            Options.Instance.HeaderTextColor = vHeaderTextColor;
            Options.Instance.HeaderTextFont = vHeaderTextFont;

            Options.Instance.IsFirstInstance = vIsFirstInstance;

            Options.Instance.MeetingTextColor = vMeetingTextColor;
            Options.Instance.MeetingTextFont = vMeetingTextFont;

            Options.Instance.NonMeetingBackColor = vNonMeetingBackColor;

            Options.Instance.PataMenu = vPataMenu;
            // The Path setter throws FileNotFoundException if the saved file no longer exists, so
            // a path whose file is gone is not restored; the other options still are.
            if (File.Exists(vPath))
                Options.Instance.Path = vPath;
            Options.Instance.PegaMenu = vPegaMenu;
            Options.Instance.PrinterSettingsPrescriptions = vPrinterSettingsPrescritions;
            Options.Instance.PrintPrescriptionHeader = vPrintPrescriptionHeader;
            Options.Instance.SecondMeetingFadeColor = vSecondMeetingFadeColor;
            Options.Instance.TodayBackColor = vTodayBackColor;

            // Events are only turned back on after every restore has run. The Path guard above
            // keeps that restore from throwing.
            Options.Instance.IsEventable = true;
        }

        /// <summary>
        /// One field per copied property, named after the Options property it mirrors.
        /// </summary>
        private Color vDaysBackColor;
        private Color vDaysBorderColor;
        private Color vDaysNonInMonthColor;
        private Color vDaysTextColor;
        private Font vDaysTextFont;
        private Color vFirstMeetingFadeColor;
        private Font vFontPrescriptionHeader;
        private Color vHeaderBackColor;
        private Color vHeaderDayBackColor;
        private Color vHeaderDayTextColor;
        private Font vHeaderDayTextFont;
        private Color vHeaderTextColor;
        private Font vHeaderTextFont;
        private bool vIsFirstInstance;
        private Color vMeetingTextColor;
        private Font vMeetingTextFont;
        private Color vNonMeetingBackColor;
        private PataMenu vPataMenu;
        private string vPath;
        private PegaMenu vPegaMenu;
        private PrinterSettings vPrinterSettingsPrescritions;
        private string vPrintPrescriptionHeader;
        private Color vSecondMeetingFadeColor;
        private Color vTodayBackColor;
    }

    /// <summary>
    /// Contient les informations nécessaire à l'affichage des Pata
    /// </summary>
    [Serializable]
    public class PataMenu
    {
        /// <summary>
        /// Public fields with no logic. Each of the three parts starts visible.
        /// </summary>
        public bool PageStyleVisible = true;
        public bool SeekCancelVisible = true;
        public bool GeneralVisible = true;

        /// <summary>
        /// new Point() is (0, 0), so each part starts at the origin until a location is saved.
        /// </summary>
        public Point PageStyleLocation = new Point();
        public Point SeekCancelLocation = new Point();
        public Point GeneralLocation = new Point();
    }

    /// <summary>
    /// Contient les informations nécessaire à l'affichage des Poto
    /// </summary>
    [Serializable]
    public class PotoMenu
    {
        /// <summary>
        /// Visible by default at (0, 0). Options stores one instance of this class and persists it
        /// with the rest.
        /// </summary>
        public bool IsVisible = true;
        public Point Location = new Point();
    }

    /// <summary>
    /// Contient les informations nécessaire à l'affichage des Stata
    /// </summary>
    [Serializable]
    public class StataMenu
    {
        /// <summary>
        /// Same shape as PotoMenu: one visibility flag and one location, both defaulting to visible
        /// at (0, 0).
        /// </summary>
        public bool IsVisible = true;
        public Point Location = new Point();
    }

    /// <summary>
    /// Contient les informations nécessaire à l'affichage des Pega
    /// </summary>
    [Serializable]
    public class PegaMenu
    {
        /// <summary>
        /// Same layout as the other single menus. SavedOptions copies the PegaMenu reference, not
        /// its fields.
        /// </summary>
        public bool IsVisible = true;
        public Point Location = new Point();
    }

    /// <summary>
    /// Contient les informations nécessaire à l'affichage des Paga
    /// </summary>
    [Serializable]
    public class PagaMenu
    {
        /// <summary>
        /// Same layout again. SavedOptions neither copies nor restores the PagaMenu.
        /// </summary>
        public bool IsVisible = true;
        public Point Location = new Point();
    }
}

-- GestionPatient.mdb, the practice database, as an SQLite script: Access (Jet) cannot run here, so stubs/JetOleDb
-- opens the .mdb as SQLite. The build makes bin/GestionPatient.mdb from this script when none is there; tests make
-- their own (Tests.TestDatabase.Create).
-- Column types carry Jet's: INTEGER PRIMARY KEY AUTOINCREMENT = AutoNumber, LONG = Long (both read as Int32),
-- YESNO = Yes/No (Boolean), DATETIME = Date/Time (DateTime, stored as "yyyy-MM-dd[ HH:mm:ss]"), TEXT/MEMO = text
-- (compared without case, as Jet does), LONGBINARY = OLE object (byte[]).
-- Saved queries: one row of SavedQueries each, Body in Jet SQL with ? placeholders bound by position, in the order
-- the callers add their parameters; a body starting "PARAMETERS [a] Type, [b] Type;" binds the values in that
-- declared order to the [a], [b] it names (used where the callers' order is not the order of the SQL).

CREATE TABLE SavedQueries (
	Name TEXT(64) PRIMARY KEY COLLATE NOCASE,
	Body MEMO NOT NULL
);

CREATE TABLE Reputation (
	id_Reputation INTEGER PRIMARY KEY AUTOINCREMENT,
	Label TEXT(255) COLLATE NOCASE
);

CREATE TABLE Honoraire (
	id_honoraire INTEGER PRIMARY KEY AUTOINCREMENT,
	Type TEXT(255) COLLATE NOCASE,
	Prix LONG DEFAULT 0
);

CREATE TABLE Medecin (
	id_Medecin INTEGER PRIMARY KEY AUTOINCREMENT,
	Nom TEXT(50) COLLATE NOCASE,
	Prenom TEXT(50) COLLATE NOCASE,
	Adresse TEXT(100) COLLATE NOCASE,
	CodePostal TEXT(50) COLLATE NOCASE,
	Ville TEXT(50) COLLATE NOCASE,
	Telephone TEXT(20) COLLATE NOCASE,
	Fax TEXT(20) COLLATE NOCASE,
	Homeopathe YESNO NOT NULL DEFAULT 0,
	MedecinTraitant YESNO NOT NULL DEFAULT 0
);

CREATE TABLE Patient (
	id_Patient INTEGER PRIMARY KEY AUTOINCREMENT,
	Nom TEXT(50) COLLATE NOCASE,
	Prenom TEXT(50) COLLATE NOCASE,
	Lieu_Naissance TEXT(50) COLLATE NOCASE,
	DateNaissance DATETIME,
	Adresse TEXT(100) COLLATE NOCASE,
	Code_Postal TEXT(50) COLLATE NOCASE,
	Profession TEXT(50) COLLATE NOCASE,
	Ville TEXT(50) COLLATE NOCASE,
	Telephone_Prive TEXT(20) COLLATE NOCASE,
	Telephone_Professionel TEXT(20) COLLATE NOCASE,
	Sexe TEXT(1) COLLATE NOCASE,
	Mail TEXT(50) COLLATE NOCASE,
	id_Reputation LONG,
	id_Homeopathe LONG,
	id_Medecin LONG,
	Motif_1 MEMO COLLATE NOCASE,
	Motif_2 MEMO COLLATE NOCASE,
	Prem_Consult DATETIME,
	id_honoraire LONG,
	Derniere_MAJ DATETIME,
	Honoraire LONG DEFAULT 0,
	Dette_Patient LONG DEFAULT 0,
	Mauvais_Payeur YESNO NOT NULL DEFAULT 0,
	FicheMedicale MEMO COLLATE NOCASE,
	Biodynamics MEMO COLLATE NOCASE,
	HE MEMO COLLATE NOCASE,
	Kinergetique MEMO COLLATE NOCASE,
	FICHE_SUPPL_1 MEMO COLLATE NOCASE,
	FICHE_SUPPL_2 MEMO COLLATE NOCASE,
	FICHE_SUPPL_3 MEMO COLLATE NOCASE,
	FICHE_SUPPL_4 MEMO COLLATE NOCASE,
	rdvRemarques MEMO COLLATE NOCASE
);

CREATE TABLE RendezVous (
	id_Rdv INTEGER PRIMARY KEY AUTOINCREMENT,
	id_Patient LONG,
	Debut DATETIME,
	Fin DATETIME,
	Titre TEXT(255) COLLATE NOCASE,
	Message MEMO COLLATE NOCASE,
	came_to_rdv YESNO NOT NULL DEFAULT 0,
	a_paye YESNO NOT NULL DEFAULT 0
);

CREATE TABLE TypeMedicament (
	id_Type INTEGER PRIMARY KEY AUTOINCREMENT,
	Type TEXT(255) COLLATE NOCASE
);

CREATE TABLE Medicament (
	id_Medicament INTEGER PRIMARY KEY AUTOINCREMENT,
	id_Type LONG,
	Nom TEXT(255) COLLATE NOCASE,
	Rmq MEMO COLLATE NOCASE
);

CREATE TABLE Prescription (
	id_Prescription INTEGER PRIMARY KEY AUTOINCREMENT,
	id_Patient LONG,
	id_Medicament LONG,
	Date_P DATETIME,
	Rmq MEMO COLLATE NOCASE
);

CREATE TABLE Photo (
	id_Photo INTEGER PRIMARY KEY AUTOINCREMENT,
	id_Patient LONG,
	BinPic LONGBINARY,
	thumb LONGBINARY,
	Remarques MEMO COLLATE NOCASE
);

-- Saved queries the given code runs by name (PatientManager, MeetingManager, MeetingSet, DrugsManager,
-- MutuelleManager, ReputationManager, Options, fr_Main).
INSERT INTO SavedQueries (Name, Body) VALUES ('INSERT_Patient', 'INSERT INTO Patient (Nom, Prenom, Lieu_Naissance, DateNaissance, Adresse, Code_Postal, Profession, Ville, Telephone_Prive, Telephone_Professionel, Sexe, Mail, id_Reputation, id_Homeopathe, id_Medecin, Motif_1, Motif_2, Prem_Consult, id_honoraire, Derniere_MAJ, Honoraire, Dette_Patient) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)');
INSERT INTO SavedQueries (Name, Body) VALUES ('UPDATE_Patient', 'PARAMETERS [_Id] Long, [_Nom] Text, [_Prenom] Text, [_LieuNaissance] Text, [_DateNaissance] DateTime, [_Adresse] Text, [_CodePostal] Text, [_Profession] Text, [_Ville] Text, [_TelephonePrive] Text, [_TelephonePro] Text, [_Sexe] Text, [_Mail] Text, [_Idr] Long, [_Idh] Long, [_Idm] Long, [_Motif1] Text, [_Motif2] Text, [INSC] DateTime, [_idHO] Long, [_MAJ] DateTime, [_Honoraire] Long, [_Dette] Long; UPDATE Patient SET Nom = [_Nom], Prenom = [_Prenom], Lieu_Naissance = [_LieuNaissance], DateNaissance = [_DateNaissance], Adresse = [_Adresse], Code_Postal = [_CodePostal], Profession = [_Profession], Ville = [_Ville], Telephone_Prive = [_TelephonePrive], Telephone_Professionel = [_TelephonePro], Sexe = [_Sexe], Mail = [_Mail], id_Reputation = [_Idr], id_Homeopathe = [_Idh], id_Medecin = [_Idm], Motif_1 = [_Motif1], Motif_2 = [_Motif2], Prem_Consult = [INSC], id_honoraire = [_idHO], Derniere_MAJ = [_MAJ], Honoraire = [_Honoraire], Dette_Patient = [_Dette] WHERE id_Patient = [_Id]');
INSERT INTO SavedQueries (Name, Body) VALUES ('DELETE_Patient', 'DELETE * FROM Patient WHERE id_Patient = ?');
INSERT INTO SavedQueries (Name, Body) VALUES ('UPDATE_MedecinOfPatient', 'UPDATE Patient SET id_Medecin = ? WHERE id_Patient = ?');
INSERT INTO SavedQueries (Name, Body) VALUES ('UPDATE_HomeoOfPatient', 'UPDATE Patient SET id_Homeopathe = ? WHERE id_Patient = ?');
INSERT INTO SavedQueries (Name, Body) VALUES ('UPDATE_FicheMedicale', 'PARAMETERS [_ID] Long, [_FicheMedicale] Memo, [_Biodynamics] Memo, [_HE] Memo, [_Kinergetique] Memo, [_FICHE_SUPPL_1] Memo, [_FICHE_SUPPL_2] Memo, [_FICHE_SUPPL_3] Memo, [_FICHE_SUPPL_4] Memo, [_MAJ] DateTime; UPDATE Patient SET FicheMedicale = [_FicheMedicale], Biodynamics = [_Biodynamics], HE = [_HE], Kinergetique = [_Kinergetique], FICHE_SUPPL_1 = [_FICHE_SUPPL_1], FICHE_SUPPL_2 = [_FICHE_SUPPL_2], FICHE_SUPPL_3 = [_FICHE_SUPPL_3], FICHE_SUPPL_4 = [_FICHE_SUPPL_4], Derniere_MAJ = [_MAJ] WHERE id_Patient = [_ID]');
INSERT INTO SavedQueries (Name, Body) VALUES ('COUNT_FicheSupp1', 'SELECT COUNT(*) FROM Patient WHERE FICHE_SUPPL_1 Is Not Null AND FICHE_SUPPL_1 <> ""');
INSERT INTO SavedQueries (Name, Body) VALUES ('COUNT_FicheSupp2', 'SELECT COUNT(*) FROM Patient WHERE FICHE_SUPPL_2 Is Not Null AND FICHE_SUPPL_2 <> ""');
INSERT INTO SavedQueries (Name, Body) VALUES ('COUNT_FicheSupp3', 'SELECT COUNT(*) FROM Patient WHERE FICHE_SUPPL_3 Is Not Null AND FICHE_SUPPL_3 <> ""');
INSERT INTO SavedQueries (Name, Body) VALUES ('COUNT_FicheSupp4', 'SELECT COUNT(*) FROM Patient WHERE FICHE_SUPPL_4 Is Not Null AND FICHE_SUPPL_4 <> ""');
INSERT INTO SavedQueries (Name, Body) VALUES ('CLEAR_FicheSupp1', 'UPDATE Patient SET FICHE_SUPPL_1 = Null');
INSERT INTO SavedQueries (Name, Body) VALUES ('CLEAR_FicheSupp2', 'UPDATE Patient SET FICHE_SUPPL_2 = Null');
INSERT INTO SavedQueries (Name, Body) VALUES ('CLEAR_FicheSupp3', 'UPDATE Patient SET FICHE_SUPPL_3 = Null');
INSERT INTO SavedQueries (Name, Body) VALUES ('CLEAR_FicheSupp4', 'UPDATE Patient SET FICHE_SUPPL_4 = Null');
INSERT INTO SavedQueries (Name, Body) VALUES ('SELECT_MedecinOnID', 'SELECT * FROM Medecin WHERE id_Medecin = ?');
INSERT INTO SavedQueries (Name, Body) VALUES ('SELECT_Reputation', 'SELECT * FROM Reputation WHERE id_Reputation = ?');
INSERT INTO SavedQueries (Name, Body) VALUES ('INSERT_Reputation', 'INSERT INTO Reputation (Label) VALUES (?)');
INSERT INTO SavedQueries (Name, Body) VALUES ('Update_Reputation', 'UPDATE Reputation SET Label = ? WHERE id_Reputation = ?');
INSERT INTO SavedQueries (Name, Body) VALUES ('SELECT_Honoraire', 'SELECT * FROM Honoraire WHERE id_honoraire = ?');
INSERT INTO SavedQueries (Name, Body) VALUES ('INSERT_Honoraire', 'INSERT INTO Honoraire (Prix, Type) VALUES (?, ?)');
INSERT INTO SavedQueries (Name, Body) VALUES ('UPDATE_Honoraire', 'UPDATE Honoraire SET Prix = ?, Type = ? WHERE id_honoraire = ?');
INSERT INTO SavedQueries (Name, Body) VALUES ('DELETE_Honoraire', 'DELETE * FROM Honoraire WHERE id_honoraire = ?');
INSERT INTO SavedQueries (Name, Body) VALUES ('SELECT_MedicamentOnID', 'SELECT * FROM Medicament WHERE id_Medicament = ?');
INSERT INTO SavedQueries (Name, Body) VALUES ('INSERT_Medicament', 'INSERT INTO Medicament (id_Type, Rmq, Nom) VALUES (?, ?, ?)');
INSERT INTO SavedQueries (Name, Body) VALUES ('UPDATE_Medicament', 'UPDATE Medicament SET id_Type = ?, Rmq = ?, Nom = ? WHERE id_Medicament = ?');
INSERT INTO SavedQueries (Name, Body) VALUES ('DELETE_Medicament', 'DELETE * FROM Medicament WHERE id_Medicament = ?');
-- MeetingSet adds a sixth value (the id it reads back through @@IDENTITY); Jet ignores values beyond the query's.
INSERT INTO SavedQueries (Name, Body) VALUES ('INSERT_RendezVous', 'INSERT INTO RendezVous (id_Patient, Debut, Fin, Titre, Message) VALUES (?, ?, ?, ?, ?)');
INSERT INTO SavedQueries (Name, Body) VALUES ('UPDATE_RendezVous', 'PARAMETERS [_Debut] DateTime, [_Fin] DateTime, [_Message] Memo, [_Titre] Text, [_ID] Long, [_Came] Bit, [_Payed] Bit; UPDATE RendezVous SET Debut = [_Debut], Fin = [_Fin], Message = [_Message], Titre = [_Titre], came_to_rdv = [_Came], a_paye = [_Payed] WHERE id_Rdv = [_ID]');
INSERT INTO SavedQueries (Name, Body) VALUES ('DELETE_RendezVous', 'DELETE * FROM RendezVous WHERE id_Rdv = ?');
INSERT INTO SavedQueries (Name, Body) VALUES ('SELECT_RendezVous', 'SELECT r.id_Rdv, r.Debut, r.Fin, r.Titre, r.Message, r.came_to_rdv, r.a_paye, p.id_Patient AS [p.ID_Patient], p.Nom, p.Prenom FROM RendezVous AS r INNER JOIN Patient AS p ON r.id_Patient = p.id_Patient ORDER BY r.Debut');
INSERT INTO SavedQueries (Name, Body) VALUES ('SELECT_RendezVousOnPatient', 'SELECT * FROM RendezVous WHERE id_Patient = ? ORDER BY Debut');
INSERT INTO SavedQueries (Name, Body) VALUES ('INSERT_Photo', 'INSERT INTO Photo (id_Patient, BinPic, thumb, Remarques) VALUES (?, ?, ?, ?)');
INSERT INTO SavedQueries (Name, Body) VALUES ('SELECT_PrescriptionOnPatient', 'SELECT p.id_Prescription, p.id_Patient, p.id_Medicament, p.Date_P, p.Rmq AS [p.Rmq], m.Nom, m.id_Type, m.Rmq AS [m.Rmq] FROM Prescription AS p INNER JOIN Medicament AS m ON p.id_Medicament = m.id_Medicament WHERE p.id_Patient = ?');

-- PhoenixCards (fr_HistoryNonCameMeeting): a patient's missed meetings, as TimeCardManager.MissedMeetings
-- counts them, and the attended meetings before today still unpaid.
INSERT INTO SavedQueries (Name, Body) VALUES ('SELECT_RendezVousUncameOnPatient', 'SELECT * FROM RendezVous WHERE id_Patient = ? AND came_to_rdv = FALSE AND Debut < DATE()-1 ORDER BY Debut');
INSERT INTO SavedQueries (Name, Body) VALUES ('SELECT_RendezVousUnpayedOnPatient', 'SELECT * FROM RendezVous WHERE id_Patient = ? AND came_to_rdv = TRUE AND a_paye = FALSE AND Debut < DATE() ORDER BY Debut');

-- PhoenixDLL (DoctorManager, DrugsTypeManager, PrescriptionManager): load, add, update and delete a doctor,
-- a drug type and a prescription (with its drug's type, which DrugsManager.Create does not read).
INSERT INTO SavedQueries (Name, Body) VALUES ('INSERT_Medecin', 'INSERT INTO Medecin (Nom, Prenom, Adresse, CodePostal, Ville, Telephone, Fax, Homeopathe, MedecinTraitant) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?)');
INSERT INTO SavedQueries (Name, Body) VALUES ('UPDATE_Medecin', 'UPDATE Medecin SET Nom = ?, Prenom = ?, Adresse = ?, CodePostal = ?, Ville = ?, Telephone = ?, Fax = ?, Homeopathe = ?, MedecinTraitant = ? WHERE id_Medecin = ?');
INSERT INTO SavedQueries (Name, Body) VALUES ('DELETE_Medecin', 'DELETE * FROM Medecin WHERE id_Medecin = ?');
INSERT INTO SavedQueries (Name, Body) VALUES ('SELECT_TypeMedicamentOnID', 'SELECT * FROM TypeMedicament WHERE id_Type = ?');
INSERT INTO SavedQueries (Name, Body) VALUES ('INSERT_TypeMedicament', 'INSERT INTO TypeMedicament (Type) VALUES (?)');
INSERT INTO SavedQueries (Name, Body) VALUES ('UPDATE_TypeMedicament', 'UPDATE TypeMedicament SET Type = ? WHERE id_Type = ?');
INSERT INTO SavedQueries (Name, Body) VALUES ('DELETE_TypeMedicament', 'DELETE * FROM TypeMedicament WHERE id_Type = ?');
INSERT INTO SavedQueries (Name, Body) VALUES ('SELECT_PrescriptionOnID', 'SELECT p.id_Prescription, p.id_Patient, p.id_Medicament, p.Date_P, p.Rmq, m.id_Type FROM Prescription AS p LEFT JOIN Medicament AS m ON p.id_Medicament = m.id_Medicament WHERE p.id_Prescription = ?');
INSERT INTO SavedQueries (Name, Body) VALUES ('INSERT_Prescription', 'INSERT INTO Prescription (id_Patient, id_Medicament, Rmq, Date_P) VALUES (?, ?, ?, ?)');
INSERT INTO SavedQueries (Name, Body) VALUES ('UPDATE_Prescription', 'UPDATE Prescription SET id_Patient = ?, id_Medicament = ?, Rmq = ?, Date_P = ? WHERE id_Prescription = ?');
INSERT INTO SavedQueries (Name, Body) VALUES ('DELETE_Prescription', 'DELETE * FROM Prescription WHERE id_Prescription = ?');

-- PhoenixDLL (the seekers fr_DrugsSeeker/ThreadDrugs, fr_DrugsTypeSeeker, fr_MutuelleSeeker, fr_ReputationSeeker,
-- fr_DoctorSeeker, fr_PatientSeeker): the records whose text is LIKE the pattern the seeker builds, drugs also by type.
INSERT INTO SavedQueries (Name, Body) VALUES ('SEEK_MedicamentOnName', 'SELECT m.id_Medicament AS id_Medicament, m.id_Type AS id_Type, m.Nom AS Nom, t.Type AS Type, m.Rmq AS Rmq FROM Medicament AS m LEFT JOIN TypeMedicament AS t ON m.id_Type = t.id_Type WHERE m.Nom LIKE ? ORDER BY m.Nom');
INSERT INTO SavedQueries (Name, Body) VALUES ('SEEK_MedicamentOnType', 'SELECT m.id_Medicament AS id_Medicament, m.id_Type AS id_Type, m.Nom AS Nom, t.Type AS Type, m.Rmq AS Rmq FROM Medicament AS m LEFT JOIN TypeMedicament AS t ON m.id_Type = t.id_Type WHERE m.id_Type = ? ORDER BY m.Nom');
INSERT INTO SavedQueries (Name, Body) VALUES ('SEEK_TypeMedicament', 'SELECT * FROM TypeMedicament WHERE Type LIKE ? ORDER BY Type');
INSERT INTO SavedQueries (Name, Body) VALUES ('SEEK_Honoraire', 'SELECT * FROM Honoraire WHERE Type LIKE ? ORDER BY Type');
INSERT INTO SavedQueries (Name, Body) VALUES ('SEEK_Reputation', 'SELECT * FROM Reputation WHERE Label LIKE ? ORDER BY Label');
INSERT INTO SavedQueries (Name, Body) VALUES ('SEEK_Medecin', 'SELECT * FROM Medecin WHERE Nom LIKE ? ORDER BY Nom, Prenom');
INSERT INTO SavedQueries (Name, Body) VALUES ('SEEK_Patient', 'SELECT * FROM Patient WHERE Nom LIKE ? AND Prenom LIKE ? ORDER BY Nom, Prenom');

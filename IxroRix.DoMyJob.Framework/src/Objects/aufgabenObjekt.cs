/*
 * Holds one task record as a flat set of public, mutable properties, filled in one go by a single
 * constructor that copies each argument into the property of matching name. Most settings come as
 * a bool switch followed by the values stored with it, such as an IP string, a port number, a
 * name, a path or times. The class has no logic of its own: nothing is validated, defaulted or
 * derived, so the values read back are exactly those passed in or set later.
 */
using System;

namespace IxroRix.DoMyJob.Framework.Objects
{
    /// <summary>
    /// Public, unlike the internal helper and configuration classes, so code outside this assembly
    /// can create and read these records.
    /// </summary>
    public class AufgabenObjekt
    {
        /// <summary>
        /// Set only from the constructor argument or the setter; the class never creates a new Guid
        /// itself.
        /// </summary>
        public Guid Id {get;set;}
        public bool NurBeiSystemstartAusfuehren {get;set;}
        public bool ManuellAusfuehren {get;set;}
        /// <summary>
        /// Each bool is stored beside an IP string, kept as plain text and never parsed into an
        /// address here.
        /// </summary>
        public bool DeviceErreichbar {get;set;}
        public string DeviceErreichbarIp {get;set;}
        public bool DeviceNichtErreichbar {get;set;}
        public string DeviceNichtErreichbarIp {get;set;}

        /// <summary>
        /// Same pattern with an extra int port; the port is stored as given, so values outside 0 to
        /// 65535 are not rejected here.
        /// </summary>
        public bool PortErreichbar {get;set;}
        public string PortErreichbarIp {get;set;}
        public int PortErreichbarPort {get;set;}
        public bool PortNichtErreichbar {get;set;}
        public string PortNichtErreichbarIp {get;set;}
        public int PortNichtErreichbarPort {get;set;}

        /// <summary>
        /// The name strings beside these switches are plain text; setting them triggers no process
        /// or service lookup.
        /// </summary>
        public bool AnwendungAusgefuehrt {get;set;}
        public string AnwendungAusgefuertName {get;set;}
        public bool AnwendungNichtAusgefuehrt {get;set;}
        public string AnwendungNichtAusgefuertName {get;set;}

        public bool DienstAusgefuehrt {get;set;}
        public string DienstAusgefuertName {get;set;}
        public bool DienstBeendet {get;set;}
        public string DienstBeendetName {get;set;}

        /// <summary>
        /// Time settings are full DateTime values copied unchanged, so their Kind and date part are
        /// whatever the caller supplied; nothing ensures ZeitspanneStart comes before
        /// ZeitspanndeEnde.
        /// </summary>
        public bool BestimmteZeit {get;set;}
        public DateTime BestimmteZeitWert {get;set;}
        public bool Zeitspanne {get;set;}
        public DateTime ZeitspanneStart {get;set;}
        public DateTime ZeitspanndeEnde {get;set;}

        public bool NetzlaufwerkVerbunden {get;set;}
        public string NetzlaufwerkVerbundenName {get;set;}
        public bool NetzlaufwerkNichtVerbunden {get;set;}
        public string NetzlaufwerkNichtVerbundenName {get;set;}

        /// <summary>
        /// Path and parameter are two separate strings; nothing combines, quotes or checks them
        /// here.
        /// </summary>
        public bool DateiAusfuehren {get;set;}
        public string DateiAusfuehrenPfad {get;set;}
        public string DateiAusfuehrenParameter {get;set;}

        public bool TaksBeenden {get;set;}
        public string TaskBeendenName {get;set;}

        public bool DienstBeenden {get;set;}
        public string DienstBeendenName {get;set;}
        public bool DienstStarten {get;set;}
        public string DienstStartenName {get;set;}

        /// <summary>
        /// Recipient, subject and message are independent strings, with no format check on the
        /// recipient.
        /// </summary>
        public bool EmailSenden {get;set;}
        public string EmailSendenEmpfaenger {get;set;}
        public string EmailSendenBetreff {get;set;}
        public string EmailSendenNachricht {get;set;}

        /// <summary>
        /// These switches have no companion value.
        /// </summary>
        public bool NetzwerkDeaktivieren {get;set;}

        public bool RechnerNeustarten {get;set;}
        public bool RechnerAusschalten {get;set;}
        public bool RechnerInStandbyVersetzen {get;set;}

        public string Beschreibung {get;set;}
        public bool Status {get;set;}
        public bool Gesperrt {get;set;}
        /// <summary>
        /// Pruefinterval is an int whose unit this class does not fix; LetzePruefung holds a single
        /// DateTime.
        /// </summary>
        public int Pruefinterval {get;set;}
        public DateTime LetzePruefung { get; set; }

        /// <summary>
        /// A bool switch paired with an int status; the int is stored unchecked, so it may hold any
        /// value, not only 0 or 1.
        /// </summary>
        public bool DeaktiviereNachAusfuehrung {get;set;}
        public int DeaktiviereNachAusfuehrungStatus {get;set;}
    
        /// <summary>
        /// Arguments are positional and follow the property order, and many neighbours share a type
        /// (bool, string, int), so swapping two of them still compiles but fills the wrong
        /// properties. Declaring this constructor leaves the class without a parameterless one, so
        /// every instance needs all arguments.
        /// </summary>
        public AufgabenObjekt(Guid id,
                              bool nurBeiSystemstartAusfuehren, bool manuellAusfuehren, bool deviceErreichbar, string deviceErreichbarIp,
                              bool deviceNichtErreichbar, string deviceNichtErreichbarIp, bool portErreichbar, string portErreichbarIp,
                              int portErreichbarPort, bool portNichtErreichbar, string portNichtErreichbarIp, int portNichtErreichbarPort,
                              bool anwendungAusgefuehrt, string anwendungAusgefuertName, bool anwendungNichtAusgefuehrt, 
                              string anwendungNichtAusgefuertName, bool dienstAusgefuehrt, string dienstAusgefuertName, bool dienstBeendet,
                              string dienstBeendetName, bool bestimmteZeit, DateTime bestimmteZeitWert, bool zeitspanne, 
                              DateTime zeitspanneStart, DateTime zeitspanndeEnde, bool netzlaufwerkVerbunden, 
                              string netzlaufwerkVerbundenName, bool netzlaufwerkNichtVerbunden, string netzlaufwerkNichtVerbundenName,
                              bool dateiAusfuehren, string dateiAusfuehrenPfad, string dateiAusfuehrenParameter, bool taksBeenden,
                              string taskBeendenName, bool dienstBeenden, string dienstBeendenName, bool dienstStarten, 
                              string dienstStartenName, bool emailSenden, string emailSendenEmpfaenger, string emailSendenBetreff,
                              string emailSendenNachricht, bool netzwerkDeaktivieren, bool rechnerNeustarten, bool rechnerAusschalten,
                              bool rechnerInStandbyVersetzen, string beschreibung, bool status, bool gesperrt, int pruefinterval,
                              DateTime letztePruefung, bool deaktiviereNachAusfuehrung, int deaktiviereNachAusfuehrungStatus)
        {
            this.Id = id;
            this.NurBeiSystemstartAusfuehren = nurBeiSystemstartAusfuehren;
            this.ManuellAusfuehren = manuellAusfuehren;
            this.DeviceErreichbar = deviceErreichbar;
            this.DeviceErreichbarIp = deviceErreichbarIp;
            this.DeviceNichtErreichbar = deviceNichtErreichbar;
            this.DeviceNichtErreichbarIp = deviceNichtErreichbarIp;

            this.PortErreichbar = portErreichbar;
            this.PortErreichbarIp = portErreichbarIp;
            this.PortErreichbarPort = portErreichbarPort;
            this.PortNichtErreichbar = portNichtErreichbar;
            this.PortNichtErreichbarIp = portNichtErreichbarIp;
            this.PortNichtErreichbarPort = portNichtErreichbarPort;

            this.AnwendungAusgefuehrt = anwendungAusgefuehrt;
            this.AnwendungAusgefuertName = anwendungAusgefuertName;
            this.AnwendungNichtAusgefuehrt = anwendungNichtAusgefuehrt;
            this.AnwendungNichtAusgefuertName = anwendungNichtAusgefuertName;

            this.DienstAusgefuehrt = dienstAusgefuehrt;
            this.DienstAusgefuertName = dienstAusgefuertName;
            this.DienstBeendet = dienstBeendet;
            this.DienstBeendetName = dienstBeendetName;

            this.BestimmteZeit = bestimmteZeit;
            this.BestimmteZeitWert = bestimmteZeitWert;
            this.Zeitspanne = zeitspanne;
            this.ZeitspanneStart = zeitspanneStart;
            this.ZeitspanndeEnde = zeitspanndeEnde;

            this.NetzlaufwerkVerbunden = netzlaufwerkVerbunden;
            this.NetzlaufwerkVerbundenName = netzlaufwerkVerbundenName;
            this.NetzlaufwerkNichtVerbunden = netzlaufwerkNichtVerbunden;
            this.NetzlaufwerkNichtVerbundenName = netzlaufwerkNichtVerbundenName;

            this.DateiAusfuehren = dateiAusfuehren;
            this.DateiAusfuehrenPfad = dateiAusfuehrenPfad;
            this.DateiAusfuehrenParameter = dateiAusfuehrenParameter;

            this.TaksBeenden = taksBeenden;
            this.TaskBeendenName = taskBeendenName;

            this.DienstBeenden = dienstBeenden;
            this.DienstBeendenName = dienstBeendenName;
            this.DienstStarten = dienstStarten;
            this.DienstStartenName = dienstStartenName;

            this.EmailSenden = emailSenden;
            this.EmailSendenEmpfaenger = emailSendenEmpfaenger;
            this.EmailSendenBetreff = emailSendenBetreff;
            this.EmailSendenNachricht = emailSendenNachricht;

            this.NetzwerkDeaktivieren = netzwerkDeaktivieren;

            this.RechnerNeustarten = rechnerNeustarten;
            this.RechnerAusschalten = rechnerAusschalten;
            this.RechnerInStandbyVersetzen = rechnerInStandbyVersetzen;

            this.Beschreibung = beschreibung;
            this.Status = status;
            this.Gesperrt = gesperrt;
            this.Pruefinterval = pruefinterval;
            // The parameter letztePruefung is spelled differently from the LetzePruefung property
            // it fills.
            this.LetzePruefung = letztePruefung;

            this.DeaktiviereNachAusfuehrung = deaktiviereNachAusfuehrung;
            this.DeaktiviereNachAusfuehrungStatus = deaktiviereNachAusfuehrungStatus;
        }
    }
}

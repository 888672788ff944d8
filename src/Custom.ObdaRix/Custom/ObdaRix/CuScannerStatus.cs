using System;
using App.Dithering;

namespace Custom.ObdaRix
{
    /// <summary>
    /// Contiene i dati di stato dello scanner attinenti ai sensori interni e alle condizioni di funzionamento
    /// </summary>
    public class CuScannerStatus
    {
        internal bool isInitialized; 

        /// <summary>
        /// Possibili stati di un sensore carta
        /// </summary>
        public enum SensorStatus : byte
        {
            /// <summary>
            /// Nessuna carta
            /// </summary>
            NO_PAPER = 0,    
            
            /// <summary>
            /// Carta presente
            /// </summary>
            PAPER_PRESENT = 1,
            
            /// <summary>
            /// Sensore non disponibile
            /// </summary>
            NOT_AVAILABLE = 255,    
        }

        
        private SensorStatus sensorInputFarRight;
        /// <summary>
        /// Primo sensore di ingresso a destra
        /// </summary>
        public SensorStatus SensorInputFarRight 
        {
            // The cast is a no-op since the field already has the enum type; the getter returns
            // the stored value unchanged.
            get { return (SensorStatus)sensorInputFarRight; }
            internal set { sensorInputFarRight = value; }
        }
      
        
        private SensorStatus sensorInputCenterRight;
        /// <summary>
        /// Secondo sensore di ingresso a destra
        /// </summary>
        public SensorStatus SensorInputCenterRight
        {
            get { return (SensorStatus)sensorInputCenterRight; }
            internal set { sensorInputCenterRight = value; }
        }
      

        private SensorStatus sensorInputCenterLeft;
        /// <summary>
        /// Terzo sensore di ingresso a sinistra
        /// </summary>
        public SensorStatus SensorInputCenterLeft
        {
            get { return (SensorStatus)sensorInputCenterLeft; }
            internal set { sensorInputCenterLeft = value; }
        }


        private SensorStatus sensorInputFarLeft;
        /// <summary>
        /// Quarto sensore di ingresso a sinistra
        /// </summary>
        public SensorStatus SensorInputFarLeft
        {
            get { return (SensorStatus)sensorInputFarLeft; }
            internal set { sensorInputFarLeft = value; }
        }


        private SensorStatus sensorInternalLeft;
        /// <summary>
        /// Sensore interno a sinistra
        /// </summary>
        public SensorStatus SensorInternalLeft
        {
            get { return (SensorStatus)sensorInternalLeft; }
            internal set { sensorInternalLeft = value; }
        }


        private SensorStatus sensorInternalRight;
        /// <summary>
        /// Sensore interno a destra
        /// </summary>
        public SensorStatus SensorInternalRight
        {
            get { return (SensorStatus)sensorInternalRight; }
            internal set { sensorInternalRight = value; }
        }


        private SensorStatus sensorOutputFarRight;
        /// <summary>
        /// Sensore di uscita a destra
        /// </summary>
        public SensorStatus SensorOutputFarRight
        {
            get { return (SensorStatus)sensorOutputFarRight; }
            internal set { sensorOutputFarRight = value; }
        }


        private SensorStatus sensorOutputCenterRight;
        /// <summary>
        /// Sensore di uscita centro a destra
        /// </summary>
        public SensorStatus SensorOutputCenterRight
        {
            get { return (SensorStatus)sensorOutputCenterRight; }
            internal set { sensorOutputCenterRight = value; }
        }


        private SensorStatus sensorOutputCenterLeft;
        /// <summary>
        /// Sensore di uscita centro a sinistra
        /// </summary>
        public SensorStatus SensorOutputCenterLeft
        {
            get { return (SensorStatus)sensorOutputCenterLeft; }
            internal set { sensorOutputCenterLeft = value; }
        }


        private SensorStatus sensorOutputFarLeft;
        /// <summary>
        /// Sensore di uscita a sinistra
        /// </summary>
        public SensorStatus SensorOutputFarLeft
        {
            get { return (SensorStatus)sensorOutputFarLeft; }
            internal set { sensorOutputFarLeft = value; }
        }


        private bool doubleSheet;
        /// <summary>
        /// Doppia Sfoglia:
        /// false = una pagina
        /// true = doppia sfoglia
        /// </summary>
        public bool DoubleSheet
        {
            get { return doubleSheet; }
            internal set { doubleSheet = value; }
        }


        private bool scanCanceled;
        /// <summary>
        /// Se TRUE allora nell'eseguire la scansione la carta è andata persa, quindi non si è ottenuta alcuna immagine di ritorno da acquisire
        /// </summary>
        public bool ScanCanceled
        {
            get { return scanCanceled; }
            internal set { scanCanceled = value; }
        }


        private bool scanInProgress;
        /// <summary>
        /// Scansione in corso
        /// </summary>
        public bool ScanInProgress
        {
            get { return scanInProgress ; }
            internal set { scanInProgress = value; }
        }


        private bool loadingPaper;
        /// <summary>
        /// Caricamento carta in corso
        /// </summary>
        public bool LoadingPaper
        {
            get { return loadingPaper; }
            internal set { loadingPaper = value; }
        }


        private bool coverOpen;
        /// <summary>
        /// Coperchio aperto
        /// </summary>
        public bool CoverOpen
        {
            get { return coverOpen; }
            internal set { coverOpen = value; }
        }


        private bool paperJam;
        /// <summary>
        /// Carta inceppata
        /// </summary>
        public bool PaperJam
        {
            get { return paperJam; }
            internal set { paperJam = value; }
        }


        private bool jamPaperHeldBack;
        /// <summary>
        /// Carta inceppata trattenuta nell'alimentatore di carta
        /// </summary>
        public bool JamPaperHeldBack
        {
            get { return jamPaperHeldBack; }
            internal set { jamPaperHeldBack = value; }
        }


        private bool motorIsON;
        /// <summary>
        /// Motore acceso
        /// </summary>
        public bool MotorIsON
        {
            get { return motorIsON; }
            internal set { motorIsON = value; }
        }


        private bool ticketOnEnterCenter;
        /// <summary>
        /// Il biglietto in ingresso centrale
        /// </summary>
        public bool TicketOnEnterCenter
        {
            get { return ticketOnEnterCenter; }
            internal set { ticketOnEnterCenter = value; }
        }


        private bool ticketOnEnterA4;
        /// <summary>
        /// Il biglietto in ingresso A4
        /// </summary>
        public bool TicketOnEnterA4
        {
            get { return ticketOnEnterA4; }
            internal set { ticketOnEnterA4 = value; }
        }


        private bool ticketLoaded;
        /// <summary>
        /// Il biglietto caricato
        /// </summary>
        public bool TicketLoaded
        {
            get { return ticketLoaded; }
            internal set { ticketLoaded = value; }
        }


        private bool ticketOnExit;
        /// <summary>
        /// Il biglietto è in uscita
        /// </summary>
        public bool TicketOnExit
        {
            get { return ticketOnExit; }
            internal set { ticketOnExit = value; }
        }


        private SensorStatus sensorVoidPrintHead;
        /// <summary>
        /// Sensore di pulizia della testina di stampa
        /// </summary>
        public SensorStatus SensorVoidPrintHead
        {
            get { return (SensorStatus)sensorVoidPrintHead; }
            internal set { sensorVoidPrintHead = value; }
        }


        private bool printHeadReady;
        /// <summary>
        /// Testina di stampa pronta
        /// </summary>
        public bool PrintHeadReady
        {
            get { return printHeadReady; }
            internal set { printHeadReady = value; }
        }


        private bool externalCoverOpen;
        /// <summary>
        /// Coperchio esterno aperto
        /// </summary>
        public bool ExternalCoverOpen
        {
            get { return externalCoverOpen; }
            internal set { externalCoverOpen = value; }
        }


        /// <summary>
        /// Builds the status from one native snapshot. Every boolean and every sensor is written
        /// from the record, so the resulting object depends only on that snapshot and never on an
        /// earlier one.
        /// </summary>
        internal CuScannerStatus(ScannerNative.NativeScannerInfo status)
        {
            // Puts every field into a known state before the record is read. This keeps the object
            // consistent if a field is later left out of the mapping below.
            ResetStatus();

            // Marks the object as filled from a device record. Internal code can use this flag to
            // tell it apart from an instance that was never loaded.
            this.isInitialized = true;
            
            // Any nonzero value in a flag counts as true, not only 1, so flags that the device
            // reports as bit masks or counters still read as set.
            if (status.DoubleSheet == 0x00000000)
                this.DoubleSheet = false;
            else
                this.DoubleSheet = true;


            if (status.PaperHeldBack == 0x00000000)
                this.JamPaperHeldBack = false;
            else
                this.JamPaperHeldBack = true;



            if (status.LoadingPaper == 0x00000000)
                this.LoadingPaper = false;
            else
                this.LoadingPaper = true;

            if (status.MotorOn == 0x00000000)
                this.MotorIsON = false;
            else
                this.MotorIsON = true;

            if (status.PaperJam == 0x00000000)
                this.PaperJam = false;
            else
                this.PaperJam = true;

            if (status.ScanCanceled == 0x00000000)
                this.ScanCanceled = false;
            else
                this.ScanCanceled = true;
            
            if (status.ScanInProgress == 0x00000000)
                this.ScanInProgress = false;
            else
                this.ScanInProgress = true;
            
            if (status.CoverOpen == 0x00000000)
                this.CoverOpen = false;
            else
                this.CoverOpen = true;

            if (status.TicketLoaded == 0x00000000)
                this.TicketLoaded = false;
            else
                this.TicketLoaded = true;

            if (status.TicketOnEnterA4 == 0x00000000)
                this.TicketOnEnterA4 = false;
            else
                this.TicketOnEnterA4 = true;

            if (status.TicketOnEnterCenter == 0x00000000)
                this.TicketOnEnterCenter = false;
            else
                this.TicketOnEnterCenter = true;

            if (status.TicketOnExit == 0x00000000)
                this.TicketOnExit = false;
            else
                this.TicketOnExit = true;

            // ResetStatus also clears PrintHeadReady and ExternalCoverOpen.
            if (status.PrintHeadReady == 0x00000000)
                this.PrintHeadReady = false;
            else
                this.PrintHeadReady = true;

            if (status.ExternalCoverOpen == 0x00000000)
                this.ExternalCoverOpen = false;
            else
                this.ExternalCoverOpen = true;

            // Each raw field is cast to a byte-backed SensorStatus without range checking, so a
            // value other than 0, 1 or 255 is stored as is and is not one of the named members.
            this.SensorInputCenterLeft = (SensorStatus)status.InputCenterLeft;
            this.SensorInputCenterRight = (SensorStatus)status.InputCenterRight;
            this.SensorInputFarLeft = (SensorStatus)status.InputFarLeft;
            this.SensorInputFarRight = (SensorStatus)status.InputFarRight;
            this.SensorInternalLeft = (SensorStatus)status.InternalLeft;
            this.SensorInternalRight = (SensorStatus)status.InternalRight;
            this.SensorOutputCenterLeft = (SensorStatus)status.OutputCenterLeft;
            this.SensorOutputCenterRight = (SensorStatus)status.OutputCenterRight;
            this.SensorOutputFarLeft = (SensorStatus)status.OutputFarLeft;
            this.SensorOutputFarRight = (SensorStatus)status.OutputFarRight;
            this.SensorVoidPrintHead = (SensorStatus)status.VoidPrintHead;
        }


        /// <summary>
        /// Clears all flags to false and all sensors to NO_PAPER. A sensor left at this value reads
        /// as "no paper" and not as NOT_AVAILABLE, so a reset sensor cannot be told apart from an
        /// empty one.
        /// </summary>
        void ResetStatus()
        {
            this.CoverOpen = false;
            this.PaperJam = false;
            this.JamPaperHeldBack = false;
            this.MotorIsON = false;

            this.TicketLoaded = false;
            this.TicketOnEnterA4 = false;
            this.TicketOnEnterCenter = false;
            this.TicketOnExit = false;

            this.ExternalCoverOpen = false;
            this.ScanInProgress = false;
            this.LoadingPaper = false;
            this.PrintHeadReady = false;

            this.SensorInputFarRight = SensorStatus.NO_PAPER;
            this.SensorInputCenterRight = SensorStatus.NO_PAPER;
            this.SensorInputCenterLeft = SensorStatus.NO_PAPER;
            this.SensorInputFarLeft = SensorStatus.NO_PAPER;
            this.SensorInternalLeft = SensorStatus.NO_PAPER;
            this.SensorInternalRight = SensorStatus.NO_PAPER;
            this.SensorOutputFarRight = SensorStatus.NO_PAPER;
            this.SensorOutputCenterRight = SensorStatus.NO_PAPER;
            this.SensorOutputCenterLeft = SensorStatus.NO_PAPER;
            this.SensorOutputFarLeft = SensorStatus.NO_PAPER;
            this.SensorVoidPrintHead = SensorStatus.NO_PAPER;
            this.DoubleSheet = false;
            this.ScanCanceled = false;
        }


        /// <summary>
        /// Converte il contenuto dello stato composto in una stringa di testo
        /// </summary>
        /// <returns>Una stringa contenente il risultato del dump</returns>
        public string ConvertToString()
        {
            // Builds the dump by string concatenation. With a fixed set of about twenty-five short
            // lines the cost stays small. Each flag prints as True or False inside brackets, for
            // example "CoverOpen:[False]".
            string result = "";

            // Each line ends with "\n" only and not Environment.NewLine, so the dump has the same
            // layout on every host; Windows viewers that expect CRLF may show it on one line.
            result += String.Format("CoverOpen:[{0}]\n", this.CoverOpen);
            result += String.Format("PaperJam:[{0}]\n", this.PaperJam);
            result += String.Format("JamPaperHeldBack:[{0}]\n", this.JamPaperHeldBack);
            result += String.Format("MotorIsON:[{0}]\n", this.MotorIsON);
            result += String.Format("TicketLoaded:[{0}]\n", this.TicketLoaded);
            result += String.Format("TicketOnEnterA4:[{0}]\n", this.TicketOnEnterA4);
            result += String.Format("TicketOnEnterCenter:[{0}]\n", this.TicketOnEnterCenter);
            result += String.Format("TicketOnExit:[{0}]\n", this.TicketOnExit);
            result += String.Format("ScanInProgress:[{0}]\n", this.ScanInProgress);
            result += String.Format("ScanCanceled:[{0}]\n", this.ScanCanceled);
            result += String.Format("LoadingPaper:[{0}]\n", this.LoadingPaper);
            result += String.Format("DoubleSheet:[{0}]\n", this.DoubleSheet);
            result += String.Format("PrintHeadReady:[{0}]\n", this.PrintHeadReady);
            result += String.Format("ExternalCoverOpen:[{0}]\n", this.ExternalCoverOpen);
            // Sensor lines print the enum name through ToString. An undefined raw value prints as
            // its number, for example "7", which shows up the out-of-range codes kept by the
            // constructor.
            result += "Sensor_InputFarRight: " + SensorInputFarRight.ToString() + "\n";
            result += "Sensor_InputCenterRight: " + SensorInputCenterRight.ToString() + "\n";
            result += "Sensor_InputCenterLeft: " + SensorInputCenterLeft.ToString() + "\n";
            result += "Sensor_InputFarLeft: " + SensorInputFarLeft.ToString() + "\n";
            result += "Sensor_InternalLeft: " + SensorInternalLeft.ToString() + "\n";
            result += "Sensor_InternalRight: " + SensorInternalRight.ToString() + "\n";
            result += "Sensor_OutputFarRight: " + SensorOutputFarRight.ToString() + "\n";
            result += "Sensor_OutputCenterRight: " + SensorOutputCenterRight.ToString() + "\n";
            result += "Sensor_OutputCenterLeft: " + SensorOutputCenterLeft.ToString() + "\n";
            result += "Sensor_OutputFarLeft: " + SensorOutputFarLeft.ToString() + "\n";
            result += "Sensor_VoidPrintHead: " + SensorVoidPrintHead.ToString() + "\n";
            return result;
        }
    }
}

using System;
using System.ComponentModel;
using System.IO;
using WFF_GenericHID_Communication_Library;
using CyraTro.Core;

namespace Sydalix2Conf
{
    /// <summary>
    /// Wraps the generic HID library for one device. Every exchange is one 64-byte output report
    /// followed by one 64-byte input report, and the device echoes the command byte in the reply's
    /// byte 0. Only one exchange may be in flight, because outputBuffer and RxBuffer are shared by
    /// all workers.
    /// </summary>
    internal class UsbDevice : WFF_GenericHID_Communication_Library.WFF_GenericHID_Communication_Library
    {
        public int tmpi;

        private DataMapObject m_dataConfigMap;
        private DataMapObject m_dataStatusMap;

        //                                       indexy bajtu packetu pri komunikaci s EMU
        private const byte USB_PKT_CMD = 0;
        private const byte USB_PKT_PAR0 = 1;
        private const byte USB_PKT_PAR1 = 2;
        private const byte USB_PKT_PAR2 = 3;
        /// <summary>
        /// Payload starts at byte 30. A 32-byte payload ends at byte 61, so it fits the 64-byte
        /// report.
        /// </summary>
        private const byte USB_PKT_DATA0 = 30;

        //                                       povely pro EMU
        private const byte USB_CMD_WRCONFIG = 8; //0x08
        private const byte USB_CMD_RDCONFIG = 9; //0x09
        private const byte USB_CMD_RDSTATUS = 20; //0x14
        private const byte USB_CMD_ERASEFLASH = 50; //0x32
        private const byte USB_CMD_WRITEFLASH = 51; //0x33
        private const byte USB_CMD_READFLASH = 52; //0x34
        private const byte USB_CMD_RUNFIRMWARE = 53; //0x35
        private const byte USB_CMD_RUNBOOTLOADER = 54; //0x36
        private const byte USB_CMD_LOADDEFAULT = 55; //0x37
        private const byte USB_CMD_BOOTMODE = 56; //0x38

        //                                       pocet paketu konfigurace pro upload skrze USB
        private const byte USB_CONFIG_PKT_NUM = 64; //64 paketu po 32 bajtech

        //                                       flagy pro rozeznani operaci s EMU
        private bool UsbOpOK;
        private bool ChybaUSB;

        private byte USBresult;
        private const byte USB_RES_OK = 0;
        private const byte USB_RES_FAIL = 1;
        private const byte USB_RES_BOOT = 2;

        private bool FwUpdateDokonceno;
        private bool CteniStatusuDokonceno;
        private bool ZapisKonfiguraceDokonceno;
        private bool CteniKonfiguraceDokonceno;

        private bool SpustitCteniStatusu;
        private bool SpustitZapisKonfigurace;
        private bool SpustitCteniKonfigurace;

        //                                       buffery pro ulozeni hid reportu
        private byte[] outputBuffer;
        private byte[] inputBuffer;
        private byte[] RxBuffer;
        private byte[] UsbRamKonfigurace;

        //                                       buffer pro ulozeni kodu nahraneho ze souboru
        private byte[] BinFirmware = new byte[0x1F400];
        private byte[] BinFirmwareNacteny = new byte[0x1F400];

        //                                       pocet kroku behem zapisu a cteni firmwaru
        //                                       v jednom kroku se prenese 32 bajtu
        private uint pocetKrokuZapisuFW;

        /// <summary>
        /// 0xC000 is 49152 bytes. It is both the range written to flash and the range compared
        /// after read-back.
        /// </summary>
        private const uint VelikostFirmwaru = 0xC000;//velikost FW v bajtech
        public bool isFWBufLoaded { get; set; }//flag pro indikaci, jestli je firmware nacteny ze souboru do BinFirmware bufferu

        private JalvariaEventArgs m_progressEvent = new JalvariaEventArgs();//event pro aktualizaci progress baru

        #region events - zde se deklaruji udalosti, ktere se vyvolaji po skonceni operaci s EMU

        public event EventHandler OnStatusLoaded;
        public event EventHandler OnDataReaded;
        public event EventHandler OnDataWritten;
        public event EventHandler OnFirmwareLoaded;
        public event EventHandler OnProgressReport;
        public event EventHandler OnDebug;

        #endregion

        #region components - zde se deklaruji a definuji vsechny pouzite komponenty

        private System.Windows.Forms.Timer timerUsbTaskSwitch;

        private BackgroundWorker vlaknoCteniKonfigurace;
        private BackgroundWorker vlaknoUlozeniKonfigurace;
        private BackgroundWorker vlaknoCteniStatusu;
        private BackgroundWorker vlaknoMazaniFlash;
        private BackgroundWorker vlaknoZapisFlash;
        private BackgroundWorker vlaknoCteniFlash;

        #endregion

        //                                       krome bazove tridy se inicializuji take datove objekty pro ulozeni konfigurace
        //                                       a stavu, flagy pro kontrolu od ktere operace je ocekavan event
        //                                       po ukonceni operace, buffery pro komunikaci skrze HID report
        //                                       a nakonec se definuji a inicializuji komponenty

        public UsbDevice(int vid, int pid) : base(vid, pid)
        {
            // 2048 matches 64 config packets of 32 bytes each.
            m_dataConfigMap = new DataMapObject((int)Const.DATA_CONFIG_SIZE);
            // 64 matches one whole input report, because the status map takes the entire RxBuffer.
            m_dataStatusMap = new DataMapObject((int)Const.DATA_STATUS_SIZE);

            m_progressEvent = new JalvariaEventArgs();

            isFWBufLoaded = false;

            // "Dokonceno" true means idle. The timer starts a job only when the jobs that may
            // conflict with it are idle.
            FwUpdateDokonceno = true;
            CteniStatusuDokonceno = true;
            ZapisKonfiguraceDokonceno = true;
            CteniKonfiguraceDokonceno = true;

            SpustitCteniStatusu = false;
            SpustitZapisKonfigurace = false;
            SpustitCteniKonfigurace = false;

            outputBuffer = new byte[64];
            inputBuffer = new byte[64];
            RxBuffer = new byte[64];
            UsbRamKonfigurace = new byte[(int)Const.DATA_CONFIG_SIZE];

            DefineComponents();
            InitializeComponents();
        }

        //                                       public metoda, ktera spusti nahravaci bootloader v EMU
        public void RunBootloader()
        {
            WaitForTransfers();

            // Only the reply is awaited. Its content is not checked, and the result of each call
            // overwrites UsbOpOK.
            outputBuffer[USB_PKT_CMD] = USB_CMD_RUNBOOTLOADER;

            UsbOpOK = writeSingleReportToDevice(outputBuffer);
            UsbOpOK = readSingleReportFromDevice(ref inputBuffer);
        }

        //                                       public metoda, ktera spusti nacitani statusu do datoveho objektu
        public void ReadStatus()
        {
            // This only sets a request flag. The next timer tick starts the worker once no
            // conflicting job is running.
            SpustitCteniStatusu = true;
        }

        //                                       public metoda, ktera spusti nacitani konfigurace do datoveho objektu
        public void ReadConfig()
        {
            SpustitCteniKonfigurace = true;
        }

        //                                       public metoda, ktera do datoveho objektu konfigurace ulozi zadanou mapu 
        public void SaveConfig(DataMapObject map)
        {
            // The buffer comes from the caller's map, so a later change to the map before upload
            // can change what is sent.
            UsbRamKonfigurace = map.GetRawData();
            SpustitZapisKonfigurace = true;
        }

        //                                       public metoda, ktera pred spustenim operaci nastavi flagy, zajisti zastaveni
        //                                       vsech takove v casto spoustenych vlaken jako je cteni statusu, ... 
        //                                       nakonec spusti vlakno pro mazani flashe
        public void UpdateFirmware()
        {
            // Clearing this flag stops the timer from starting any status or config job until the
            // update chain ends on success or failure.
            FwUpdateDokonceno = false;

            // Forced to idle so the tick guards no longer wait on jobs that are being cancelled.
            CteniStatusuDokonceno = true;
            ZapisKonfiguraceDokonceno = true;
            CteniKonfiguraceDokonceno = true;

            SpustitCteniStatusu = false;
            SpustitZapisKonfigurace = false;
            SpustitCteniKonfigurace = false;

            // CancelAsync only requests a stop. These DoWork methods never check
            // CancellationPending, so a running transfer still finishes, and the erase waits for it.
            vlaknoUlozeniKonfigurace.CancelAsync();
            vlaknoCteniKonfigurace.CancelAsync();
            vlaknoCteniStatusu.CancelAsync();
            WaitForTransfers();

            // Start of the chain: erase, then write, then read-back and compare, then run the
            // firmware. Each step starts the next one in its RunWorkerCompleted handler.
            vlaknoMazaniFlash.RunWorkerAsync();
        }

        /// <summary>
        /// Runs the UI thread's messages until no status or config worker is busy, so that the
        /// caller's exchange does not share outputBuffer and RxBuffer with one of theirs.
        /// </summary>
        private void WaitForTransfers()
        {
            while (vlaknoCteniStatusu.IsBusy || vlaknoUlozeniKonfigurace.IsBusy || vlaknoCteniKonfigurace.IsBusy)
            {
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(1);
            }
        }
        //                                       privatni metoda, ktera poslanim povelu a prijmutim odpovedi z EMU overi stav EMU (status)
        //                                       metoda vraci status operace ulozena v ChybaUSB
        #region RdStatus

        private bool RdStatus(byte[] InBuffer)
        {
            outputBuffer[USB_PKT_CMD] = USB_CMD_RDSTATUS;

            ChybaUSB = false;

            UsbOpOK = writeSingleReportToDevice(outputBuffer);
            if (!UsbOpOK)
                ChybaUSB = true;
            UsbOpOK = readSingleReportFromDevice(ref InBuffer);
            if (!UsbOpOK)
                ChybaUSB = true;

            return ChybaUSB;
        }
        #endregion

        //                                       privatni metoda, ktera pro zadany rozsah zapise konfigurace do volatilni pameti konstrolleru
        //                                       metoda vraci status operace ulozena v ChybaUSB
        #region WrConfig

        private bool WrConfig(byte DataPart, byte[] UsbRamKonfigurace, byte[] InBuffer)
        {
            byte i;

            outputBuffer[USB_PKT_CMD] = USB_CMD_WRCONFIG;
            outputBuffer[USB_PKT_PAR0] = DataPart;

            for (i = 0; i < 32; i++)
                outputBuffer[USB_PKT_DATA0 + i] = UsbRamKonfigurace[i + (32 * DataPart)];

            ChybaUSB = false;

            UsbOpOK = writeSingleReportToDevice(outputBuffer);
            if (!UsbOpOK)
                ChybaUSB = true; 
            UsbOpOK = readSingleReportFromDevice(ref InBuffer);
            if (!UsbOpOK)
                ChybaUSB = true;

            return ChybaUSB;
        }
        #endregion

        //                                       privatni metoda, ktera pro zadany rozsah prectne konfiguraci z volatilni pameti konstrolleru
        //                                       metoda vraci status operace ulozena v ChybaUSB
        #region RdConfig

        private bool RdConfig(byte DataPart, byte[] InBuffer)
        {
            outputBuffer[USB_PKT_CMD] = USB_CMD_RDCONFIG;
            outputBuffer[USB_PKT_PAR0] = DataPart;
            
            ChybaUSB = false;
            
            UsbOpOK = writeSingleReportToDevice(outputBuffer);
            if (!UsbOpOK)
                ChybaUSB = true;
            
            UsbOpOK = readSingleReportFromDevice(ref InBuffer);
            if (!UsbOpOK)
                ChybaUSB = true;

            return ChybaUSB;
        }
        #endregion

        //                                       public metoda, ktera spusti mazac FLASH pameti
        //                                       metoda vraci status operace ulozena v ChybaUSB
        #region EraseFlash

        public bool EraseFlash(byte DataPart, byte[] InBuffer)
        {
            outputBuffer[USB_PKT_CMD] = USB_CMD_ERASEFLASH;
            outputBuffer[USB_PKT_PAR0] = DataPart;
            
            ChybaUSB = false;
            
            UsbOpOK = writeSingleReportToDevice(outputBuffer);
            if (!UsbOpOK)
                ChybaUSB = true;
            
            UsbOpOK = readSingleReportFromDevice(ref InBuffer);
            if (!UsbOpOK)
                ChybaUSB = true;

            return ChybaUSB;
        }
        #endregion

        //                                       public metoda, ktera spusti funkci pro zapis FLASH pameti
        //                                       metoda vraci status operace ulozena v ChybaUSB
        #region WriteFlash

        public bool WriteFlash(uint Adresa, byte[] BinFirmwarePoUprave, byte[] InBuffer)
        {
            //cast ktera prepise adresu ve 32bitovem tvaru do 8bitoveho cisla
            //tim se adresa rozdeli na vrchni cast (u) a spodni cast (d)
            //a v tomto tvaru je nasledne odeslana do controlleru
            uint adresa = Adresa;
            // Splits the address into three bytes, high byte first. For example, 0xBFE0 gives
            // uu=0x00, u=0xBF, d=0xE0. Addresses above 0xFFFFFF lose their top byte.
            byte dd = 0, d, u, uu;
            
            d = (byte)(adresa & 0xFF);
            adresa = adresa >> 8;
            u = (byte)(adresa & 0xFF);
            uu = (byte)((adresa >> 8) & 0xFF);
            
            outputBuffer[USB_PKT_CMD] = USB_CMD_WRITEFLASH;
            outputBuffer[USB_PKT_PAR0] = uu;
            outputBuffer[USB_PKT_PAR1] = u;
            outputBuffer[USB_PKT_PAR2] = d;
            
            for (dd = 0; dd < 32; dd++)
                outputBuffer[USB_PKT_DATA0 + dd] = BinFirmwarePoUprave[Adresa + dd];
            
            ChybaUSB = false;
            
            UsbOpOK = writeSingleReportToDevice(outputBuffer);
            if (!UsbOpOK)
                ChybaUSB = true;
            
            UsbOpOK = readSingleReportFromDevice(ref InBuffer);
            if (!UsbOpOK) 
                ChybaUSB = true;

            return ChybaUSB;
        }
        #endregion

        //                                       public metoda, ktera spusti funkci pro cteni FLASH pameti
        //                                       metoda vraci status operace ulozena v ChybaUSB
        #region ReadFlash

        public bool ReadFlash(uint Adresa, byte[] InBuffer)
        {
            //cast ktera prepise adresu ve 32bitovem tvaru do 8bitoveho cisla
            //tim se adresa rozdeli na vrchni cast (u) a spodni cast (d)
            //a v tomto tvaru je nasledne odeslana do controlleru
            uint adresa = Adresa;
            byte d, u, uu;

            d = (byte)(adresa & 0xFF);
            adresa = adresa >> 8;
            u = (byte)(adresa & 0xFF);
            uu = (byte)((adresa >> 8) & 0xFF);

            outputBuffer[USB_PKT_CMD] = USB_CMD_READFLASH;
            outputBuffer[USB_PKT_PAR0] = uu;
            outputBuffer[USB_PKT_PAR1] = u;
            outputBuffer[USB_PKT_PAR2] = d;

            ChybaUSB = false;

            UsbOpOK = writeSingleReportToDevice(outputBuffer);
            if (!UsbOpOK)
                ChybaUSB = true;

            // The 32 data bytes come back at USB_PKT_DATA0 of InBuffer.
            UsbOpOK = readSingleReportFromDevice(ref InBuffer);
            if (!UsbOpOK)
                ChybaUSB = true;

            return ChybaUSB;
        }
        #endregion

        //                                       metoda, kde se definuji klicove komponenty
        #region DefineComponents

        private void DefineComponents()
        {
            //                                       === BACKGROUNDWORKER ===
            //                                       nemzivou budou vyuzity pro praci s EMU, tak aby aplikace nebyla zamrzla
            //                                       po probehnuti se v nicm spousti metody akterou se deklaruji casti kodu, ktere se
            //                                       vykonaji v samostatnem threadu (OperationWorker_DoWork), v dalsi casti (OperationWorker_RunWorkerCompleted)
            //                                       je kod, ktery vyhodnoti dosazeny stav, vyvola udalost pro dalsi cinnost a ukonci thread
            //                                       v teto casti se take nastavuji flagy indikujici rozpracovanou a tudiz nedokoncenou operaci

            //                                       === TIMER ===
            //                                       timer je pouzitan v podstate jako master task, ktery se stara o to, aby se v threadech spoustene
            //                                       opersce neprekryvaly a z casove narocnych operaci tak dal pokracovali ve spravnem poradi
            //                                       v casti kodu kde je definovan tick jsou operace usporadany podle nejvyssi
            //                                       dulezitosti (RdStatus, WrConfig, RdConfig)

            //                                       === ProgressReport ===
            //                                       v cast OperationWorker_DoWork vsech vicekrokovych operaci je deklarovan progress report
            //                                       report se vyvola po zadanem poctu ukonu operace a slouzi pro zobrazeni prubehu operace

            vlaknoCteniStatusu = new BackgroundWorker();
            // DoWork runs on a pool thread. RunWorkerCompleted runs on the UI thread when the
            // worker is started from the UI thread, and that is where the idle flags are set back
            // to true.
            vlaknoCteniStatusu.DoWork += new DoWorkEventHandler(vlaknoCteniStatusu_DoWork);
            vlaknoCteniStatusu.RunWorkerCompleted +=
                new RunWorkerCompletedEventHandler(vlaknoCteniStatusu_RunWorkerCompleted);
            vlaknoCteniStatusu.WorkerSupportsCancellation = true;

            vlaknoUlozeniKonfigurace = new BackgroundWorker();
            vlaknoUlozeniKonfigurace.DoWork += new DoWorkEventHandler(vlaknoUlozeniKonfigurace_DoWork);
            vlaknoUlozeniKonfigurace.RunWorkerCompleted +=
                new RunWorkerCompletedEventHandler(vlaknoUlozeniKonfigurace_RunWorkerCompleted);
            vlaknoUlozeniKonfigurace.WorkerSupportsCancellation = true;

            vlaknoCteniKonfigurace = new BackgroundWorker();
            vlaknoCteniKonfigurace.DoWork += new DoWorkEventHandler(vlaknoCteniKonfigurace_DoWork);
            vlaknoCteniKonfigurace.RunWorkerCompleted +=
                new RunWorkerCompletedEventHandler(vlaknoCteniKonfigurace_RunWorkerCompleted);
            vlaknoCteniKonfigurace.WorkerSupportsCancellation = true;

            vlaknoMazaniFlash = new BackgroundWorker();
            vlaknoMazaniFlash.DoWork += new DoWorkEventHandler(vlaknoMazaniFlash_DoWork);
            vlaknoMazaniFlash.RunWorkerCompleted += new RunWorkerCompletedEventHandler(vlaknoMazaniFlash_RunWorkerCompleted);
            vlaknoMazaniFlash.WorkerSupportsCancellation = true;

            vlaknoZapisFlash = new BackgroundWorker();
            vlaknoZapisFlash.DoWork += new DoWorkEventHandler(vlaknoZapisFlash_DoWork);
            vlaknoZapisFlash.RunWorkerCompleted += new RunWorkerCompletedEventHandler(vlaknoZapisFlash_RunWorkerCompleted);
            vlaknoZapisFlash.WorkerSupportsCancellation = true;

            vlaknoCteniFlash = new BackgroundWorker();
            vlaknoCteniFlash.DoWork += new DoWorkEventHandler(vlaknoCteniFlash_DoWork);
            vlaknoCteniFlash.RunWorkerCompleted += new RunWorkerCompletedEventHandler(vlaknoCteniFlash_RunWorkerCompleted);
            vlaknoCteniFlash.WorkerSupportsCancellation = true;

            // A Windows Forms timer ticks on the UI thread. Tick handling and the completion
            // handlers therefore never interleave with each other.
            timerUsbTaskSwitch = new System.Windows.Forms.Timer();
            timerUsbTaskSwitch.Tick += new EventHandler(timerUsbTaskSwitch_Tick);
        }

        #endregion

        //                                       metoda, kde se spusti timer
        #region InitializeComponents

        private void InitializeComponents()
        {
            timerUsbTaskSwitch.Start();
        }
        #endregion

        #region vlaknoCteniFlash
        //                                       metoda v casti DoWork se vola pri spusteni backgroundworkeru vlaknoCteniFlash
        //                                       metoda realizuje nacitani obsahu FLASH pameti a zapisuje ji do pole
        //                                       pro zajisteni plynulosti prubehu operace
        //                                       se pomoci ProgressReportu vyvola flagem reportType zobrazeni 
        //                                       pozadovaneho prubehu (v tomto pripade prubehu nacitani)
        private void vlaknoCteniFlash_DoWork(object sender, DoWorkEventArgs e)
        {
            uint Adresa = 0;
            
            uint i, j, n;
            
            //Progress Report
            int ProgressReportLimit;

            //Report Event
            m_progressEvent.EventType = EventTypes.ET_ProgressReport; //reportuj progress
            m_progressEvent.ProgressReport.type = ProgressTypes.FW_READ; //progres cteni 

            // 1536 / 30 gives 51, so progress is reported every 51 packets, about 30 times.
            ProgressReportLimit = (int)(pocetKrokuZapisuFW / 30);

            // Prefilled with 0xFF so that any bytes not read back hold the same fill as the unused
            // part of BinFirmware.
            for (i = 0; i < 0x1F400; i++)
            {
                BinFirmwareNacteny[i] = 0xFF;
            }

            ChybaUSB = false;
            for (n = 0; n < pocetKrokuZapisuFW; n++)
            {
                // On the first failed packet the loop stops, and the completion handler reports
                // ET_FwFailed.
                if (ReadFlash(Adresa, RxBuffer))
                {
                    ChybaUSB = true;
                    return;
                }

                if ((n % ProgressReportLimit) == 0)
                {
                    m_progressEvent.ProgressReport.CalculateRelativePercentage((int)pocetKrokuZapisuFW, (int)n);
                    if (OnProgressReport != null)
                        OnProgressReport(this, m_progressEvent);
                }

                Adresa += 32;

                for (j = 0; j < 32; j++)
                {
                    // Packet n fills bytes 32n to 32n+31, mirroring the write loop.
                    BinFirmwareNacteny[(n*32) + j] = RxBuffer[USB_PKT_DATA0 + j];
                }
            }//end FOR
        }
        //                                       metoda se vola po ukonceni vlaknoCteniFlash 
        //                                       metoda realizuje porovnani puvodniho firmwaru s nactenym z FLASH
        //                                       pri korektni shode se vyvola event a spusti se novy firmware
        //                                       v opacnem pripade se vyvola pouze event
        //                                       v prubehu se pomoci ProgressReportu vyvola flagem reportType zobrazeni 
        //                                       pozadovaneho prubehu (v tomto pripade prubehu porovnavani)
        private void vlaknoCteniFlash_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            //Progress Report
            int ProgressReportLimit;

            if (!ChybaUSB)
            {
                bool shoda = true;

                uint j;

                //Report Event
                m_progressEvent.EventType = EventTypes.ET_ProgressReport; //reportuj progress
                m_progressEvent.ProgressReport.type = ProgressTypes.FW_VERIFICATION; //progres porovnani 

                // 49152 / 20 gives 2457, so comparison progress is reported about 20 times.
                ProgressReportLimit = (int)(VelikostFirmwaru / 20);
                for (j = 0; j < VelikostFirmwaru; j++)
                {
                    // The compare covers the CRC bytes at 0xBFFC and 0xBFFD, so a read-back CRC
                    // that differs also fails verification.
                    if (BinFirmware[j] != BinFirmwareNacteny[j])
                    {
                        shoda = false;
                        break;
                    }

                    if ((j % ProgressReportLimit) == 0)
                    {
                        m_progressEvent.ProgressReport.CalculateRelativePercentage((int)VelikostFirmwaru, (int)j);
                        if (OnProgressReport != null)
                            OnProgressReport(this, m_progressEvent);
                    }
                } //end FOR

                JalvariaEventArgs tmp0 = new JalvariaEventArgs();
                if (shoda)
                {
                    tmp0.EventType = EventTypes.ET_FwDone;
                    // The firmware is started only after every compared byte matches.
                    RunFW();
                }
                else
                {
                    tmp0.EventType = EventTypes.ET_FwFailed;
                }

                // This is raised in every branch. A subscriber must exist, because it is invoked
                // without a null check.
                OnFirmwareLoaded(this, tmp0);

                // Clearing the update lock here lets the timer resume status and config jobs.
                FwUpdateDokonceno = true;
            }
            else
            {
                JalvariaEventArgs tmp0 = new JalvariaEventArgs();
                tmp0.EventType = EventTypes.ET_FwFailed;

                OnFirmwareLoaded(this, tmp0);

                FwUpdateDokonceno = true;
            }
        }
        #endregion

        #region vlaknoZapisFlash
        //                                       metoda v casti DoWork se vola pri spusteni backgroundworkeru vlaknoZapisFlash
        //                                       metoda realizuje postupny zapis dat do FLASH pameti controlleru
        //                                       v prubehu se pomoci ProgressReportu vyvola flagem reportType zobrazeni 
        //                                       pozadovaneho prubehu (v tomto pripade prubehu zapisu)
        private void vlaknoZapisFlash_DoWork(object sender, DoWorkEventArgs e)
        {
            uint Adresa = 0;

            uint n;

            //Progress Report
            int ProgressReportLimit;

            ChybaUSB = false;
            
            // With 1536 steps this reports every 51 packets.
            ProgressReportLimit = (int)(pocetKrokuZapisuFW / 30);

            m_progressEvent.ProgressReport.type = ProgressTypes.FW_WRITE; //progres zapisu 
            for (n = 0; n < pocetKrokuZapisuFW; n++)
            {
                // The write includes the CRC bytes that were placed at 0xBFFC in the buffer.
                if (WriteFlash(Adresa, BinFirmware, RxBuffer))
                {
                    ChybaUSB = true;
                    return;
                }

                if ((n % ProgressReportLimit) == 0)
                {
                    m_progressEvent.ProgressReport.CalculateRelativePercentage((int)pocetKrokuZapisuFW, (int)n);
                    if (OnProgressReport != null)
                        OnProgressReport(this, m_progressEvent);
                }

                Adresa += 32;
            }
        }
        //                                       metoda se vola po ukonceni vlaknoZapisFlash 
        //                                       metoda realizuje spusteni callbacku vlaknoCteniFlash pro ktery z flash pameti
        //                                       prebiraji jiz zapsana data a nasledne se porovnavaji
        //                                       v opacnem pripade se vyvola pouze event
        private void vlaknoZapisFlash_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!ChybaUSB)
            {
                // The read-back starts only if every packet was written.
                vlaknoCteniFlash.RunWorkerAsync();
            }
            else
            {
                JalvariaEventArgs tmp0 = new JalvariaEventArgs();
                tmp0.EventType = EventTypes.ET_FwFailed;

                OnFirmwareLoaded(this, tmp0);

                FwUpdateDokonceno = true;
            }
        }
        #endregion

        //                                       metoda v casti DoWork se vola pri spusteni backgroundworkeru vlaknoMazaniFlash
        //                                       metoda realizuje mazani FLASH pameti
        //                                       v prubehu se pomoci ProgressReportu vyvola flagem reportType zobrazeni 
        //                                       pozadovaneho prubehu (v tomto pripade prubehu mazani)

        #region vlaknoMazaniFlash
        private void vlaknoMazaniFlash_DoWork(object sender, DoWorkEventArgs e)
        {
            byte dd;

            //Progress Report
            int pocetMazanychCasti = 48;
            int ProgressReportLimit;

            //Report Event
            m_progressEvent.EventType = EventTypes.ET_ProgressReport; //reportuj progress
            m_progressEvent.ProgressReport.type = ProgressTypes.FW_ERASE; //progres mazani 

            // 48 / 20 gives 2, so progress is reported on every second part.
            ProgressReportLimit = pocetMazanychCasti / 20;

            ChybaUSB = false;
            for (dd = 0; dd < pocetMazanychCasti; dd++)
            {
                if (EraseFlash(dd, RxBuffer))
                {
                    ChybaUSB = true;
                    return;
                }

                if ((dd % ProgressReportLimit) == 0)
                {
                    m_progressEvent.ProgressReport.CalculateRelativePercentage(pocetMazanychCasti, dd);
                    if (OnProgressReport != null)
                        OnProgressReport(this, m_progressEvent);
                }
            }
        }
        //                                       metoda se vola po ukonceni vlaknoMazaniFlash 
        //                                       metoda realizuje spusteni callbacku vlaknoZapisFlash
        //                                       v opacnem pripade se vyvola pouze event
        private void vlaknoMazaniFlash_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!ChybaUSB)
            {
                // Writing starts only after all 48 erase commands have succeeded.
                vlaknoZapisFlash.RunWorkerAsync();
            }
            else
            {
                JalvariaEventArgs tmp0 = new JalvariaEventArgs();
                tmp0.EventType = EventTypes.ET_FwFailed;

                OnFirmwareLoaded(this, tmp0);

                FwUpdateDokonceno = true;
            }
        }
        #endregion

        //                                       metoda realizujici aktualizaci statusu
        //                                       v casti DoWork se vola pri spusteni vlaknoCteniStatusu a realizuje se cteni statusu
        //                                       kde se v prvni radde kontroluje ze EMU ye jeste v nahravacim bootloaderu
        //                                       v dalsi casti se vysledky prectou a hodnota se ulozi do datoveho objektu
        //                                       metoda v casti RunWorkerCompleted kontroluje jestli thread dobehl v poradku
        //                                       nebo doslo k chybe, v tom pripade se vyvola pouze event a prenaseji se stavy ChybaUSB a USBresult
        #region StatusWork

        private void vlaknoCteniStatusu_DoWork(object sender, DoWorkEventArgs e)
        {
            USBresult = USB_RES_OK;

            // Even when the transfer fails, the echo check below runs on whatever RxBuffer holds.
            if (RdStatus(RxBuffer))
                USBresult = USB_RES_FAIL;

            // A reply with the BOOTMODE command byte means the device is running its bootloader,
            // not the firmware. Any other mismatch is a failure.
            if (RxBuffer[USB_PKT_CMD] != USB_CMD_RDSTATUS)
            {
                if (RxBuffer[USB_PKT_CMD] == USB_CMD_BOOTMODE)
                    USBresult = USB_RES_BOOT;
                else
                    USBresult = USB_RES_FAIL;
            }
        }

        private void vlaknoCteniStatusu_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            JalvariaEventArgs tmp;
            if (USBresult == USB_RES_OK)
            {
                tmp = new JalvariaEventArgs();
                tmp.EventType = EventTypes.ET_StatusLoaded;
                // The whole 64-byte reply, command byte included, becomes the status map.
                m_dataStatusMap.SetRawData(RxBuffer);
                tmp.m_map = m_dataStatusMap;
                OnStatusLoaded(this, tmp);
            }
            else
            {
                tmp = new JalvariaEventArgs();
                if (USBresult == USB_RES_BOOT)
                    tmp.EventType = EventTypes.ET_BootEntered;
                else
                    tmp.EventType = EventTypes.ET_StatusLoadFailed;
                OnStatusLoaded(this, tmp);
            }

            // Set in every branch. Without it the timer would never start a config write or read
            // again.
            CteniStatusuDokonceno = true;
        }

        #endregion

        //                                       metoda realizuje upload celeho bufferu v RAM controlleru
        //                                       na jeho misto se do ni ulozi buffer UsbRamKonfigurace z tridy UsbDevice
        //                                       tento buffer vzniknul v ramci Save funkce dialogu konfigurace
        //                                       pri kazdem hid reportu se posila 32 bajtu
        //                                       v casti RunWorkerCompleted je overeno ze vse v poradku probehlo,
        //                                       vyvola se event a nastavi se flag pro dokonceni Save funkce
        #region ConfigSaveWork

        private void vlaknoUlozeniKonfigurace_DoWork(object sender, DoWorkEventArgs e)
        {
            USBresult = USB_RES_OK;
            byte i;
            for (i = 0; i < USB_CONFIG_PKT_NUM; i++)
            {
                if (WrConfig(i, UsbRamKonfigurace, RxBuffer))
                {
                    USBresult = USB_RES_FAIL;
                    return;
                }
                // Each block's reply must echo WRCONFIG. The upload stops at the first block that
                // does not, and the remaining blocks are not sent.
                if (RxBuffer[USB_PKT_CMD] != USB_CMD_WRCONFIG)
                {
                    if (RxBuffer[USB_PKT_CMD] == USB_CMD_BOOTMODE)
                        USBresult = USB_RES_BOOT;
                    else
                        USBresult = USB_RES_FAIL;
                    return;
                }
            }
        }

        private void vlaknoUlozeniKonfigurace_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            JalvariaEventArgs tmp;
            if (USBresult == USB_RES_OK)
            {
                tmp = new JalvariaEventArgs();
                tmp.EventType = EventTypes.ET_WrConfigDone;
                OnDataWritten(this, tmp);
            }
            else
            {
                tmp = new JalvariaEventArgs();
                if (USBresult == USB_RES_BOOT)
                    tmp.EventType = EventTypes.ET_BootEntered;
                else
                    tmp.EventType = EventTypes.ET_WrConfigFailed;
                OnDataWritten(this, tmp);
            }

            // Set in every branch so that status and config reads can run again.
            ZapisKonfiguraceDokonceno = true;
        }

        #endregion

        //                                       metoda realizuje upload celeho bufferu v RAM za buffer UsbRamKonfigurace v UsbDevice classe
        //                                       ze ktereho predtim nastava do datoveho bufferu tridy Config ktery slouzi pro
        //                                       nacitani konfigurace do controlu
        //                                       pri kazdem hid reportu je prectenych 32 bajtu
        //                                       v casti RunWorkerCompleted je overeno ze vse v poradku probehlo,
        //                                       nastavi se ConfigStruct a vyvola event a nastavi se flag pro dokonceni nacteni konfigurace
        #region ConfigReadWork

        private void vlaknoCteniKonfigurace_DoWork(object sender, DoWorkEventArgs e)
        {
            USBresult = USB_RES_OK;
            byte g;
            byte i;
            for (g = 0; g < USB_CONFIG_PKT_NUM; g++)
            {
                if (RdConfig(g, RxBuffer))
                {
                    USBresult = USB_RES_FAIL;
                    return;
                }
                // A mismatched echo aborts the read. Blocks already copied stay in
                // UsbRamKonfigurace, but the map is not updated.
                if (RxBuffer[USB_PKT_CMD] != USB_CMD_RDCONFIG)
                {
                    if (RxBuffer[USB_PKT_CMD] == USB_CMD_BOOTMODE)
                        USBresult = USB_RES_BOOT;
                    else
                        USBresult = USB_RES_FAIL;
                    return;
                }
                for (i = 0; i < 32; i++)
                {
                    // Block g fills bytes 32g to 32g+31 of the 2048-byte buffer.
                    UsbRamKonfigurace[(32 * g) + i] = RxBuffer[USB_PKT_DATA0 + i];
                }
            }
        }

        private void vlaknoCteniKonfigurace_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            JalvariaEventArgs tmp;
            if (USBresult == USB_RES_OK)
            {
                tmp = new JalvariaEventArgs();
                tmp.EventType = EventTypes.ET_RdConfigDone;
                // The map is updated only after all 64 blocks have been read without error.
                m_dataConfigMap.SetRawData(UsbRamKonfigurace);
                tmp.m_map = m_dataConfigMap;
                OnDataReaded(this, tmp);
            }
            else
            {
                tmp = new JalvariaEventArgs();
                if (USBresult == USB_RES_BOOT)
                    tmp.EventType = EventTypes.ET_BootEntered;
                else
                    tmp.EventType = EventTypes.ET_RdConfigFailed;
                OnDataReaded(this, tmp);
            }

            CteniKonfiguraceDokonceno = true;
        }

        #endregion

        //                                       pomoci IFu jsou rozdeleny zdroje cinnosti v tomto timeru pro rozdeleni operaci
        //                                       to brani prenipeni jednotlivych oprei do sebe a jsou tak zajisteny asynchroni prenosy dat
        //                                       do controlleru i nazpet
        //                                       operace jsou spoustene flagem. kdyz je flag spusten a vlakno pro beh je volne
        //                                       spousti se prace ve vlakne
        #region TimerWork

        private void timerUsbTaskSwitch_Tick(object sender, EventArgs e)
        {
            // While a firmware update runs, no queued job starts. The requests stay pending until
            // it ends.
            if (FwUpdateDokonceno)
            {
                if ((SpustitCteniStatusu) &&
                    (CteniKonfiguraceDokonceno) && (ZapisKonfiguraceDokonceno))
                //    je nutne aby se status cetl tak aby
                //    neprekryl jiz probihajici cinnost(ZapisKonfiguraceDokonceno) 
                //    a aby se netahalo za starou konf.z kontroleru(CteniKonfiguraceDokonceno)
                {
                    // The request flag is consumed before the busy check. If the worker is still
                    // busy, the request is dropped and only a cancel is sent.
                    SpustitCteniStatusu = false;
                    CteniStatusuDokonceno = false;
                    if (!vlaknoCteniStatusu.IsBusy)
                    {
                        vlaknoCteniStatusu.RunWorkerAsync();
                    }
                    else
                    {
                        vlaknoCteniStatusu.CancelAsync();
                    }
                }
                // A write waits for both status and read to be idle, because all of them share
                // outputBuffer and RxBuffer. More than one job can still start in the same tick.
                if ((SpustitZapisKonfigurace) && (CteniKonfiguraceDokonceno) && //    je nutne aby se zapisovalo tak aby
                    (CteniStatusuDokonceno))
                //    se necetla stara konf.z kontroleru a aby se neprekryvalo s dotazem na status
                {
                    SpustitZapisKonfigurace = false;
                    ZapisKonfiguraceDokonceno = false;
                    if (!vlaknoUlozeniKonfigurace.IsBusy)
                    {
                        vlaknoUlozeniKonfigurace.RunWorkerAsync();
                    }
                    else
                    {
                        vlaknoUlozeniKonfigurace.CancelAsync();
                    }
                }

                // Checked after the write block, so a read requested together with a write waits
                // for a later tick after the write completes.
                if ((SpustitCteniKonfigurace) && (ZapisKonfiguraceDokonceno) && //    je nutne aby se cetlo tak aby 
                    (CteniStatusuDokonceno))
                //    se necetlo v prubehu zapisu do controlleru a aby se neprekryvalo s dotazem na status
                {
                    SpustitCteniKonfigurace = false;
                    CteniKonfiguraceDokonceno = false;
                    if (!vlaknoCteniKonfigurace.IsBusy)
                    {
                        vlaknoCteniKonfigurace.RunWorkerAsync();
                    }
                    else
                    {
                        vlaknoCteniKonfigurace.CancelAsync();
                    }
                }
            }
        }
        #endregion

        //                                       metoda prijima data v podobe binarniho souboru
        //                                       a ulozi jeho obsah do firmware pole
        //                                       v teto casti se do pole doplni i CRC firmwaru

        #region načtení firmware

        private ushort crc16_update(ushort crc, byte bajt)
        {
            crc ^= bajt;
            for (byte i = 0; i < 8; ++i)
            {
                ushort yy = crc;
                yy >>= 1;
                if ((crc & 1) != 0)
                {
                    crc = (ushort)(yy ^ 0xA001);
                }
                else
                {
                    crc = yy;
                }
            }
            return crc;
        }

        public bool NactiFirmwareDoBufferu(BinaryReader br)
        {           
            try
            {
                int i;

                // The image buffer is filled with 0xFF first, so bytes not supplied by the file
                // stay 0xFF and the CRC covers them.
                for (i = 0; i < 0x1F400; i++)
                {
                    BinFirmware[i] = 0xFF;
                }
                i = 0;
                // A file longer than the buffer raises IndexOutOfRangeException, which is rethrown
                // to the caller. Until the end of this method, isFWBufLoaded is not set.
                while (br.BaseStream.Position != br.BaseStream.Length)
                {
                    BinFirmware[i] = br.ReadByte();
                    i++;
                }
                // Closing the reader here also closes the underlying stream, so the caller must
                // not reuse it.
                br.Close();

                // (2 * 0xC000) / 64 gives 1536 packets, and 1536 * 32 gives 49152 bytes, exactly
                // VelikostFirmwaru.
                pocetKrokuZapisuFW = (2 * VelikostFirmwaru) / 64;

                ushort result = 0;
                // The CRC covers bytes 0 to 0xBFFB, which is 49148 bytes. The last four bytes of
                // the 0xC000 range are excluded.
                for (i = 0; i < 0xBFFC; i++)
                {
                    result = crc16_update(result, BinFirmware[i]);
                }

                byte platnyCRC1 = (byte)(result & 0xff);
                result >>= 8;
                byte platnyCRC2 = (byte)(result & 0xff);

                // The CRC is stored low byte first at 0xBFFC and high byte at 0xBFFD. Any file
                // content at those bytes is overwritten.
                BinFirmware[0xBFFC] = platnyCRC1;
                BinFirmware[0xBFFD] = platnyCRC2;
            }
            catch (Exception e)
            {
                throw e;
            }

            isFWBufLoaded = true;
            return true;
        }

        //                                       metoda posle do EMU povel pro spusteni firmwaru
        public void RunFW()
        {
            outputBuffer[USB_PKT_CMD] = USB_CMD_RUNFIRMWARE;

            // No reply is read, because the device leaves this command to run the new firmware.
            UsbOpOK = writeSingleReportToDevice(outputBuffer);
        }
        #endregion
    }
}

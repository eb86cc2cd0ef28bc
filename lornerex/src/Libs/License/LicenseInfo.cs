/*
 * Static front for licensing: it forwards activation, offline tokens, shutdown requests and status
 * queries to bbLicenseManager, and turns its state into text and simple numbers.
 * OnlineLicenseStart initializes the server and opens the manager. While the manager is open
 * (IsOnlineActive), the legacy-named properties read their fields through bbLicenseManager.Value.
 * Their fallback branches call ParamValue, which returns string.Empty when the manager is closed,
 * so with no open manager those fields come out empty or DateTime.MinValue. LegacyLicenseOnly
 * instead looks for a license file beside the application when the online manager shows no
 * activity.
 */
using lornerex.App;
using lornerex.App.Server.Licensing_02;
using lornerex.App.Server.Licensing_02.API;


namespace lornerex.Libs.License;

	public static class LicenseInfo
	{
        /// <summary>
        /// Token length handed to bbLicenseManager as its preferred value in OnlineLicenseStart.
        /// </summary>
        private const int TokenTimeDefaultMinutes = 60;

        #region Nove pro Welmerio (4.5+ liscence) Cast 2

        public static void WaitForFirstCheck()
        {
            bbLicenseManager.WaitForFirstCheck(3000);
        }
        
        public static void RequestCheckVersion()
        {
            bbLicenseManager.RequestCheckLicense(true);
        }
        /// <summary>
        /// This overload awaits activation and returns no result. The three-argument overload
        /// returns the manager's Task&lt;bool&gt; for the caller to await.
        /// </summary>
        public static async Task OnlineLicenseActivate(string licenseNumber, string authKey)
        {
            await bbLicenseManager.LicenseActivate(licenseNumber, authKey);
        }
        public static Task<bool> OnlineLicenseActivate(string licenseNumber, string authKey, bool forAllUsers)
        {
            return bbLicenseManager.LicenseActivate(licenseNumber, authKey, forAllUsers);
        }
        public static string OnlineLicenseMachineNumber
        {
            get { return bbLicenseManager.MachineNumber; }
        }
        public static void OnlineLicenseLoadOfflineTokens(string filename)
        {
            bbLicenseManager.OfflineTokensLoad(filename);
        }
        public static Token_OfflineRequest OnlineLicenseGetOfflineRequest(string workstation)
        {
            // Builds an offline token request for the given workstation, passing 0 as the second
            // argument.
            return bbLicenseManager.OfflineTokenRequest(workstation, 0);
        }
        public static string OnlineLicenseHWID
        {
            get { return bbLicenseManager.HWID; }
        }
        public static void OnlineLicenseDeactivate()
        {
            bbLicenseManager.LicenseDeactivate();
        }
        public static Task<bool> OnlineLicenseUseMachine()
        {
            return bbLicenseManager.LicenseMachineUse();
        }
        
        
        public static void RequestTrial()
        {
            // Asks for a trial token tied to this machine's HWID.
            bbLicenseManager.RequestTrialToken(bbLicenseManager.HWID);
        }
        /// <summary>
        /// Sends a distribution activation request with the given number and key; unlike
        /// OnlineLicenseActivate, it returns nothing to await.
        /// </summary>
        public static void RequestDistActivation(string licenseNumber, string authKey)
        {
            bbLicenseManager.RequestDistActivation(licenseNumber, authKey);
        }
        public static void ExtendLicense()
        {
            // The extension is requested for the license number the manager currently holds.
            bbLicenseManager.RequestLicenseExtend(bbLicenseManager.LicenseNumber);
        }
        public static void RequestOfflineToken()
        {
            // Asks for an offline token, passing STR_Empty and 0 as the arguments.
            bbLicenseManager.RequestOfflineToken(StringLib.Instance.STR_Empty, 0);
        }
        public static bool IsOffline
        {
            get { return bbLicenseManager.IsOfflineMode; }
        }
        public static bool IsCommonToken
        {
            get { return bbLicenseManager.IsCommonToken; }
        }


        /// <summary>
        /// Run this before the calls that need an open manager. It initializes bbApp.Server with
        /// apiKey and then opens bbLicenseManager, after which IsOnlineActive and Licensed can
        /// become true. The preferred token length is set before Open and MachineName after it.
        /// </summary>
        public static void OnlineLicenseStart(string appID, string appFolder, string apiKey, string defaultClass)
        {
            // Gives the default web proxy the current user's credentials before the server is
            // initialized, so later requests through that proxy carry them.
            System.Net.WebRequest.DefaultWebProxy.Credentials = System.Net.CredentialCache.DefaultCredentials;
            bbApp.Server.Initialize(apiKey);

            // nastaveni preferovane delky tokenu
            bbLicenseManager.TokenTimeMinutesPreferred = TokenTimeDefaultMinutes;
            
            // vytvorim novy manazer
            bbLicenseManager.Open();
            bbLicenseManager.MachineName = defaultClass;
        }
        
        public static void OnlineLicenseSetShutdownCleanup(System.Action cleanup)
        {
            // Only stores the callback on the manager; bbLicenseManager decides when it runs.
            bbLicenseManager.ShutdownCleanup = cleanup;
        }

        /// <summary>
        /// Returns true only for a pending request whose reason is SessionDisconnected, reporting
        /// its time converted to local time. For any other outcome it returns false and leaves time
        /// at DateTime.MinValue.
        /// </summary>
        public static bool OnlineLicenseTakeDisconnectShutdown(out DateTime time)
        {
            time = DateTime.MinValue;
            if (!bbLicenseManager.TakeShutdownRequest(out var reason, out var requestedAt))
                return false;
            if (reason != bbLicenseShutdownReason.SessionDisconnected)
                return false;

            time = requestedAt.ToLocalTime();
            return true;
        }
        
        public static void OnlineLicenseClose()
        {
            // Blocks the calling thread until the manager's Close task finishes; a fault in that
            // task surfaces from Wait as an AggregateException.
            bbLicenseManager.Close().Wait();
        }
        public static string OnlineLicenseState
        {
            get
            {
                // Valid shows the manager's Error text when one is present, and Fail appends
                // OnlineLicenseError to its prefix. Any state not listed returns Error directly,
                // which may be null.
                switch (bbLicenseManager.State)
                {
                    case bbLicenseManagerState.Deactivated:
                        return StringLib.Instance.STR_Online_License_State_01;
                    case bbLicenseManagerState.Valid:
                        return bbLicenseManager.Error ?? StringLib.Instance.STR_Online_License_State_02;
                    case bbLicenseManagerState.Fail:
                        return StringLib.Instance.STR_Online_License_State_03 + OnlineLicenseError;
                    case bbLicenseManagerState.NoNet:
                        return StringLib.Instance.STR_Online_License_State_04;
                    default:
                        return bbLicenseManager.Error;
                }
            }
        }
        public static string OnlineLicenseError
        {
            get { return bbLicenseManager.Error; }
        }


        public static bbLicenseMessageCode OnlineLicenseMessageCode
        {
            get { return bbLicenseManager.MessageCode; }
        }
          
        public static ErrorLicenseInfo ErrorInfo
        {
            get { return bbLicenseManager.ErrorInfo; }
        }
        
        public static string ErrorInfoParam(string name)
        {
            ErrorLicenseInfo info = ErrorInfo;
            if (info == null)
                return StringLib.Instance.STR_Empty;

            return new lornerex.App.Licensing.ParameterMap(info.LicenseParams ?? StringLib.Instance.STR_Empty, '\u0003').Get(name, null) ?? StringLib.Instance.STR_Empty;
        }
        
        /// <summary>
        /// True while bbLicenseManager is open; most properties below use it to choose between the
        /// online field and the ParamValue fallback.
        /// </summary>
        public static bool IsOnlineActive
        {
            get { return bbLicenseManager.IsOpen; }
        }
        public static bool IsOnlineLicensed
        {
            get { return bbLicenseManager.IsValid; }
        }
        public static bool NearExpiration(DateTime dt, int days)
        {
            // DateTime.MinValue means there is no date, so it is never near expiry. TimeSpan.Days
            // truncates toward zero: with days 3, expiry 3.9 days ahead gives 3 and is not near,
            // while 2.9 days ahead gives 2 and is. A past date is near whenever days is positive.
            // This compares against local DateTime.Now.
            if (dt == DateTime.MinValue) return false;
            if ((dt - DateTime.Now).Days < days) return true;
            return false;
        }
        public static bool Licensed
        {
            // Requires both an open manager and a valid license.
            get { return (bbLicenseManager.IsOpen) && (bbLicenseManager.IsValid); }
        }


        #endregion

        /// <summary>
        /// The file named by STR_EagleToken_lic, in the application base directory.
        /// </summary>
        private static string LEGACY_LICENSE_PATH
        {
            get { return System.IO.Path.Combine(System.AppContext.BaseDirectory, StringLib.Instance.STR_EagleToken_lic); }
        }

        public static bool LegacyLicenseOnly
        {
            get
            {
                // Check this before any Online API call: those calls can initialize bbLicenseManager.
                if (bbLicenseManager.IsOpen)
                    return false;
                // Together these checks make the result true only when the manager is not open and
                // not initialized, MachineNumber equals STR_Empty and MessageCode is NoLicense.
                if (bbLicenseManager.IsInitialized)
                    return false;
                if (bbLicenseManager.MachineNumber != StringLib.Instance.STR_Empty)
                    return false;
                if (bbLicenseManager.MessageCode != bbLicenseMessageCode.NoLicense)
                    return false;

                // Any exception while building the path or probing the file counts as no legacy
                // license.
                try
                {
                    return System.IO.File.Exists(LEGACY_LICENSE_PATH);
                }
                catch
                {
                    return false;
                }
            }
        }

        public static bool EvaluationMode
        {
            // Fixed at false; nothing here ever reports evaluation mode.
            get { return false; }
        }
		



		
		
		
        public static int ExpirationDays
        {
            get 
            {
                if (!bbLicenseManager.IsOpen)
                    return 0;

                // Whole days from UtcNow to Expiration, truncated toward zero and clamped at 0:
                // 10.7 days gives 10, and -0.5 or -3.2 days give 0. DateTime subtraction ignores
                // Kind, so Expiration is treated as UTC here.
                int days = (int)(bbLicenseManager.Expiration - DateTime.UtcNow).TotalDays;
                if (days < 0)
                {
                    days = 0;
                }
                return days;
            }
        }
        public static int MaxMachines
        {
            // The manager's machine count applies only while it is open; otherwise 1 is reported.
            get
            {
                if (IsOnlineActive)
                    return bbLicenseManager.LicenseMachCount;

                return 1;
            }
        }
        public static int MaxTokens
        {
            // The manager's concurrent user count applies only while it is open; otherwise 1 is
            // reported.
            get
            {
                if (IsOnlineActive)
                    return bbLicenseManager.LicenseConcurrentUsers;

                return 1;
            }
        }
        public static bool IsOfflineToken
        {
            get { return bbLicenseManager.IsOfflineToken; }
        }
        public static bool IsLocalSeats
        {
            get 
            {
                 return bbLicenseManager.IsLocalSeats; 
            }
        }

        public static DateTime TokenExpiry
        {
            get
            {
                // DateTime.MinValue passes through unchanged as "no expiry". Any other value is
                // relabelled as UTC, whatever Kind it arrived with, and then converted to local
                // time.
                var expiry = bbLicenseManager.TokenExpirationAttempt;
                return expiry == DateTime.MinValue ? DateTime.MinValue : DateTime.SpecifyKind(expiry, DateTimeKind.Utc).ToLocalTime();
            }
        }

        public static int TokenMinutes
        {
            get
            {
                if (IsOnlineActive)
                    return bbLicenseManager.TokenTimeMinutes;

                return 1440;
            }
        }

        

        public static string ParamValue(string paramname)
        {
            // Reads one field from the open manager. A closed manager gives string.Empty, which is
            // what each fallback branch below receives.
            if (bbLicenseManager.IsOpen)
                return bbLicenseManager.Value(paramname);

            return string.Empty;
        }
        /// <summary>
        /// Returns an empty list when the manager is closed; otherwise one LicenseInfoParam per key
        /// and value, in the order LicenseParams yields them.
        /// </summary>
        public static System.Collections.Generic.List<LicenseInfoParam> ParamValues()
        {
            var table = new System.Collections.Generic.List<LicenseInfoParam>();
            if (bbLicenseManager.IsOpen)
            foreach (var param in bbLicenseManager.LicenseParams())
            {
                table.Add(new LicenseInfoParam(param.Key, param.Value));
            }
            return table;
        }

        /// <summary>
        /// Returns the same value as OnlineLicenseHWID.
        /// </summary>
        public static string GetHardwareID()
        {
            return bbLicenseManager.HWID;
        }



        #region Legacy vlastnosti licencovaní

        
    
        // Soubor s licencí platnou pro aplikaci
        // LICENSE = {STR_onlineLicense} - Cast ke kompatibilite
        public static string LICENSE
        {
            get 
            {
                // The online and fallback branches ask for different keys, STR_parOnlineLicense
                // and STR_parEagleLicense.
                if (IsOnlineActive) 
                 return bbLicenseManager.Value(StringLib.Instance.STR_parOnlineLicense);
                else
                 return ParamValue(StringLib.Instance.STR_parEagleLicense);
            }
        }
       
         
        // Počet povolených systémových připojení k programu v rámci jedné instalace pro
        // kompletní LAN                                  
        // LICENSE_NUMBER = STR_MAXCONNECTIONS   
        public static string LICENSE_NUMBER
        {
            get 
            {
                // A closed manager gives StringLib's LicenseWrongLHstring rather than an empty
                // value.
                if (IsOnlineActive)
                 return bbLicenseManager.LicenseNumber;
                else
                 return StringLib.Instance.LicenseWrongLHstring;
            }
        }


        // Jméno majitele licencovaného produktu                                     
        // JMENO = STR_NAME
        public static string JMENO
        {
            get 
            {
                if (IsOnlineActive) 
                 return bbLicenseManager.Value(StringLib.Instance.STR_parName);
                else
                 return ParamValue(StringLib.Instance.STR_parJmeno);
            }
        }
            
        // Příjmení majitele licencovaného produktu    
        // PRIJMENI = STR_SURNAME
        public static string PRIJMENI
        {
            get
            {
                if (IsOnlineActive)
                    return bbLicenseManager.Value(StringLib.Instance.STR_parSurname);
                else
                    return ParamValue(StringLib.Instance.STR_parPrijmeni);
            }
        }

        // Jméno a příjmení majitele licencovaného produktu
        public static string Vlastnik
        {
            get
            {
                // The parts are always joined with Constants.cSpace, so when both are empty the
                // result is just that separator.
                return JMENO + Constants.cSpace + PRIJMENI;
            }
        }





        // Název firmy majitele licencovaného produktu             
        // FIRMA = STR_FIRMA
        public static string FIRMA
        {
            get 
            {
                if (IsOnlineActive)
                 return bbLicenseManager.Value(StringLib.Instance.STR_parFirma);
                else
                 return ParamValue(StringLib.Instance.STR_parFIRMA);
            }
        }

        // Informace o povolených čtečkách štítků (platí pro verzi Xinofix) 
        // CKARTY {STR_CKARTY}
        public static string CKARTY
        {
            get 
            {
                // Has no online branch; it reads STR_parCKARTY only through ParamValue.
                return ParamValue(StringLib.Instance.STR_parCKARTY);
            } 
        }

        // ICO = STR_ICO - IČO firmy
        public static string ICO
        {
            get 
            {
                if (IsOnlineActive)
                 return bbLicenseManager.Value(StringLib.Instance.STR_parICo);
                else
                 return ParamValue(StringLib.Instance.STR_parICO);
            }
        }

        // DIC = STR_DIC - DIČ firmy            
        public static string DIC
        {
            get 
            {
                if (IsOnlineActive)
                 return bbLicenseManager.Value(StringLib.Instance.STR_parDIC);
                else
                 return ParamValue(StringLib.Instance.STR_parDic);
            }
        }
            
        // Telefon firmy          
        // TELEFON = STR_PHONE
        public static string PHONE
        {
            get 
            {
                if (IsOnlineActive)
                 return bbLicenseManager.Value(StringLib.Instance.STR_parTelefon);
                else
                 return ParamValue(StringLib.Instance.STR_parTELEFON);
            }
        }
            	
        // Unikátní numerická identifikace pracoviště 				
        // PRACOVISTE_IDENTIFIKACE = STR_UNIQUEID
        public static string PRACOVISTE_IDENTIFIKACE
        {
            get 
            {
                if (IsOnlineActive)
                 return bbLicenseManager.Value(StringLib.Instance.STR_parUID);
                else
                 return ParamValue(StringLib.Instance.STR_parUNIQUEID);
            }
        }
            
        // Informace o povolených dalších modulech v rámci tisku dokladů   
        // PLATBA = STR_PLATBA
        public static string PLATBA
        {
            get 
            {
                if (IsOnlineActive)
                 return bbLicenseManager.Value(StringLib.Instance.STR_parPlatba);
                else
                 return ParamValue(StringLib.Instance.STR_parPLATBA);
            }
        }
        // Informace o expiraci licence
        // EXPIRACE = STR_EXPIRACE
        public static bool EXPIRACE
        {
            get
            {
                // Online always reports an expiry; otherwise this is true only when DAT_EXPIRACE
                // parsed to a real date.
                if (IsOnlineActive)
                    return true;
                else
                    return DAT_EXPIRACE != DateTime.MinValue;
            }
        }
            
        public static DateTime DAT_EXPIRACE
        {
            get 
            { 
                // Online returns Expiration unchanged, while the fallback parses the
                // STR_parEXPIRACE text with ConvertExpiraceString.
                if (IsOnlineActive) 
                 return bbLicenseManager.Expiration;
                else
                 return ConvertExpiraceString(ParamValue(StringLib.Instance.STR_parEXPIRACE)) ?? DateTime.MinValue; 
            }
        }
        
        /// <summary>
        /// Raw STR_parEXPIRACE text with no online branch, unlike DAT_EXPIRACE.
        /// </summary>
        public static string EXPIRACE_NATIVE
        {
            get 
            {
                return ParamValue(StringLib.Instance.STR_parEXPIRACE); 
            } 
        }
          

        // Informace o expiraci aktualizace                   
        // AKTUALIZACE = STR_AKTUALIZACE
        public static string AKTUALIZACE_NATIVE
        {
            get { return ParamValue(StringLib.Instance.STR_parAKTUALIZACE); }
        }
        public static bool AKTUALIZACE
        {
            // AKTUALIZACE and DAT_AKTUALIZACE have no online branch; both parse the
            // STR_parAKTUALIZACE field read through ParamValue.
            get { return DAT_AKTUALIZACE != DateTime.MinValue; }
        }
        public static DateTime DAT_AKTUALIZACE
        {
            get { return ConvertExpiraceString(ParamValue(StringLib.Instance.STR_parAKTUALIZACE)) ?? DateTime.MinValue; }
        }

        // Informace o architektuře pracoviště účetní                          
        // FULICECP = STR_FIRMULICECP
        public static string FULICECP
        {
            get
            {
                if (IsOnlineActive)
                    return bbLicenseManager.Value(StringLib.Instance.STR_parFirmUliceCp);
                else
                    return ParamValue(StringLib.Instance.STR_parFIRMULICECP);
            }
        }
         

        // FMESTO = STR_FIRMMESTO - Město sídla
        public static string FMESTO
        {
            get 
            {
                if (IsOnlineActive)
                 return bbLicenseManager.Value(StringLib.Instance.STR_parFirmMesto);
                else
                 return ParamValue(StringLib.Instance.STR_parFIRMMESTO);
            }
        }
        // FPSC = STR_FIRMPSC - PSČ
        public static string FPSC
        {
            get 
            {
                if (IsOnlineActive)
                 return bbLicenseManager.Value(StringLib.Instance.STR_parFirmPsc);
                else
                 return ParamValue(StringLib.Instance.STR_parFIRMPSC);
            }
        }
            
        // Informace o architektuře pracoviště denní uzávěrky                 
        // DULICECP = STR_DENNIULICECP
        public static string DULICECP
        {
            // DULICECP, DMESTO and DPSC have no online branch and read only through ParamValue.
            get { return ParamValue(StringLib.Instance.STR_parDENNIULICECP); }
        }

                
        // DMESTO = STR_DENNIMESTO - město
        public static string DMESTO
        {
            get { return ParamValue(StringLib.Instance.STR_parDENNIMESTO); }
        }
        // PSČ
        public static string DPSC
        {
            get { return ParamValue(StringLib.Instance.STR_parDENNIPSC); }
        }


        // EMAIL - E-mail pro komunikaci
        public static string EMAIL
        {
            get 
            {
                if (IsOnlineActive)
                 return bbLicenseManager.Value(StringLib.Instance.STR_parEmail);
                else
                 return ParamValue(StringLib.Instance.STR_parEMAIL);
            }
        }
        // Informace je-li aplikace spuštěna v terminálu - povoleno/nepovoleno
        public static bool IsTerminalSession
        {
            // pokud spustena v terminaslu
            get 
            {
                // Online uses the manager's answer; otherwise it uses WinForms
                // SystemInformation.TerminalServerSession for the current session.
                if (IsOnlineActive)
                 return bbLicenseManager.IsTerminalSession;
                else
                 return System.Windows.Forms.SystemInformation.TerminalServerSession;
            }
        }

        // TERMINAL = STR_TERMINAL  
        // Informace o povoleném počtu terminálových přístupů k databázi
        public static int TERMINAL
        {
            get 
            {
                try
                {
                    // Convert.ToInt32 throws on blank or non-numeric text and on overflow. Each of
                    // these is caught and gives 0, so a closed manager reports 0.
                    return System.Convert.ToInt32(ParamValue(StringLib.Instance.STR_parTerminal));  
                }
                catch (Exception)
                {
                }
                return 0;
            }
             
        }

        // TERMINAL_NATIVE = STR_TERMINAL  
        // Informace o povoleném počtu terminálových přístupů k databázi
        public static string TERMINAL_NATIVE
        {
            get
            {
                // Raw text of the same field that TERMINAL parses.
                return ParamValue(StringLib.Instance.STR_parTerminal);
            }

        }

        // Informace o povolení multiuživatelského přístupu
        // MULTILICENSE = STR_MULTILICENSE
        public static bool MULTILICENSE
        {
            // True only on an exact, case-sensitive match with Constants.TrueFalse[1].
            get { return ParamValue(StringLib.Instance.STR_parMultilicense) == Constants.TrueFalse[1]; }
        }

        public static string MULTILICENSE_NATIVE
        {
            // Raw text of the field that MULTILICENSE compares.
            get { return ParamValue(StringLib.Instance.STR_parMultilicense); }
        }



        // Convert expiraces string
        private static DateTime? ConvertExpiraceString(string expirace)
        {
            // Parses fixed positions: characters 0-3 as year, 4-5 as month and 6-7 as day;
            // anything after is ignored. Null or blank input, text shorter than eight characters,
            // parts that Convert.ToInt32 rejects, or an impossible date all yield
            // DateTime.MinValue. Callers treat that value as no date.
            try
            {
                if (expirace == null) return DateTime.MinValue;
                if (expirace.Trim() == StringLib.Instance.STR_Empty) return DateTime.MinValue;

                int year = Convert.ToInt32(expirace.Substring(0, 4));
                int month = Convert.ToInt32(expirace.Substring(4, 2));
                int day = Convert.ToInt32(expirace.Substring(6, 2));

                return new DateTime(year, month, day);
            }
            catch (Exception)
            {
            }
            return DateTime.MinValue;
        }

        
        
        public static string LiscenseStateString()
        {
            // Returns the same text as OnlineLicenseState.
            return OnlineLicenseState;
        }

        #endregion

        // Vlastnosti definující verzi aplikace (obsahují plné název dané verze včetně její zkráceného vyjádření- používá se k jejímu logování)
        public static bbVersionText v00 = new bbVersionText(StringLib.Instance.STR_V00b07_3, StringLib.Instance.STR_V00_0_0_7_3b);// V00 { V00b07_3, V00_0_0_7_3b } 
        /// <summary>
        /// Each field pairs two StringLib texts; v02 through v06 reuse STR_V01 as their first text
        /// and differ only in the second.
        /// </summary>
        public static bbVersionText v01 = new bbVersionText(StringLib.Instance.STR_V01, StringLib.Instance.STR_V01_0_0_1); // V01 { V01, V01_0_0_1 } 
        public static bbVersionText v02 = new bbVersionText(StringLib.Instance.STR_V01, StringLib.Instance.STR_V02_0_0_1); // V02 { V01, V02_0_0_1 }
        public static bbVersionText v03 = new bbVersionText(StringLib.Instance.STR_V01, StringLib.Instance.STR_V03_0_0_1); // V03 { V01, V03_0_0_1 }
        public static bbVersionText v04 = new bbVersionText(StringLib.Instance.STR_V01, StringLib.Instance.STR_V04_0_0_1); // V04 { V01, V04_0_0_1 }
        public static bbVersionText v05 = new bbVersionText(StringLib.Instance.STR_V01, StringLib.Instance.STR_V05_0_0_1); // V05 { V01, V05_0_0_1 }
        public static bbVersionText v06 = new bbVersionText(StringLib.Instance.STR_V01, StringLib.Instance.STR_V06_0_0_1); // V06 { V01, V06_0_0_1 }
        public static bbVersionText v07 = new bbVersionText(StringLib.Instance.STR_V07, StringLib.Instance.STR_V07_0_0_1); // V07 { V07, V07_0_0_1 }
    }

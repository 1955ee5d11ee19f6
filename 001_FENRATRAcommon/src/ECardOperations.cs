/*
 * Wraps one eCard SDK card session behind static members: it connects to a management unit,
 * obtains a token, reads the holder's identity from the inserted card and offers card operations
 * that use that token. ConnectToService drives setup: on a new server address it resets the
 * session, subscribes to its state events and requests a token from the contract data in
 * GetTokenDataDataManager, then records the terminal state and reads the card. Afterwards the SDK
 * events keep CardInserted, Cardinfo and CardAuthenticationState current and re-raise changes
 * through the static events. Session, token and card data are process-wide state shared by every
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Novensys.eCard.SDK;
using Novensys.eCard.SDK.Entities.SmartCard;
using Novensys.eCard.SDK.Entities;

namespace FENRATRA.common
{
    public class ECardOperations
    {
        /// <summary>
        /// Raised with a null sender because the class is static; apart from
        /// CardAuthenticationChanged, whose arguments are a CardStatusChangeEventArgs, handlers
        /// read the news from static members such as Cardinfo and CardInserted.
        /// </summary>
        public static event EventHandler TokenObtained;
        public static event EventHandler CardConnected;
        public static event EventHandler CardDataRead;
        public static event EventHandler CardDisconnected;
        public static event EventHandler CardAuthenticationChanged;
        /// <summary>
        /// Must be set before ConnectToService is first called with a new server: GetToken reads it
        /// outside its try block, so a null pack throws there.
        /// </summary>
        public static class GetTokenDataDataManager
        {
            public static GetTokenDataPack GetTokenData { get; set; }
        }
        public class GetTokenDataPack
        {
            public string contractNo { get; set; }
            public DateTime contractData { get; set; }
            public string insuranceHouse { get; set; }
            public string contractType { get; set; }
            public string cif { get; set; }
        }
        /// <summary>
        /// Message is filled only by the two-argument constructor: ReadCardInfo failures carry the
        /// SDK's response text, while state changes forwarded from the session leave it null.
        /// </summary>
        public class CardStatusChangeEventArgs : EventArgs
        {
            public CardStatusChangeEventArgs(StariAutentificare state)
            {
                this.State = state;
            }
            public CardStatusChangeEventArgs(StariAutentificare state, string message)
            {
                this.State = state;
                this.Message = message;
            }
            public StariAutentificare State { get; set; }
            public string Message { get; set; }
        }

        /// <summary>
        /// Filled by ReadCardInfo: CardNumber from DeviceData.NumarCard, CID from
        /// DateAdministrative.NumarAsigurat, CNP from DateIdentificare.CNP, and Name as the Nume
        /// and Prenume values joined by one space.
        /// </summary>
        public class CardInformation
        {
            public string CardNumber { get; set; }
            public string CID { get; set; }
            public string CNP { get; set; }
            public string Name { get; set; }
        }

        /// <summary>
        /// Null before the first read and after the card is removed; after a failed read it is a
        /// fresh instance whose fields are all null.
        /// </summary>
        public static CardInformation Cardinfo { get; set; }

        /// <summary>
        /// These three are refreshed from the session's current terminal on every ConnectToService
        /// call.
        /// </summary>
        public static string CardReader;

        public static bool IsCardReaderPresent;
        public static bool CardReaderHasKeyBoard;
        public static string DigitallySignWithCard(string source)
        {
            try
            {
                byte[] sursaInBytes = System.Text.Encoding.UTF8.GetBytes(source);
                // Passes the UTF-8 bytes to the session's ComputeHash and returns the result as
                // Base64; any failure shows a warning and yields null.
                byte[] signature = SesiuneCard.ComputeHash(sursaInBytes);
                return Convert.ToBase64String(signature);
            }
            catch (Exception ex)
            {
                var a = ex.Message;
                MessageBox.Show("Semnare esuata.", "Eroare semnare serviciu", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }
        }
        public static bool ChangeCardPIN(out string resultMessage)
        {
            try
            {
                // Uses the token from ConnectToService, which is null until a token has been
                // obtained.
                var Raspuns = SesiuneCard.SchimbaPIN(Token);
                CoduriRaspunsOperatieCard codRaspuns;
                // Enum.TryParse accepts a member name or a numeric string, so the SDK answer maps
                // by either; success means exactly Reusit, and an answer that does not parse
                // returns false with a null message.
                if (Enum.TryParse(Raspuns.ToString(), out codRaspuns))
                {
                    resultMessage = new MesajeRaspunsCard()[codRaspuns];
                    return codRaspuns == CoduriRaspunsOperatieCard.Reusit;
                }
                else
                {
                    resultMessage = null;
                    return false;
                }
            }
            catch (Exception ex)
            {
                var a = ex.Message;
                MessageBox.Show("Operatiune esuata.", "Eroare schimbare PIN", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                resultMessage = ex.Message;
                return false;
            }
        }
                public static bool ActivateCard(out string resultMessage)
        {
            try
            {
                var Raspuns = SesiuneCard.ActiveazaCard(Token);
                CoduriRaspunsOperatieCard codRaspuns;
                if (Enum.TryParse(Raspuns.ToString(), out codRaspuns))
                {
                    resultMessage = new MesajeRaspunsCard()[codRaspuns];
                    return codRaspuns == CoduriRaspunsOperatieCard.Reusit;
                }
                else
                {
                    resultMessage = null;
                    return false;
                }
            }
            catch (Exception ex)
            {
                var a = ex.Message;
                MessageBox.Show("Operatiune esuata.", "Eroare activare card", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                resultMessage = ex.Message;
                return false;
            }
        }
        private static ISesiuneCard _sesiuneCard;

        private static string _token;
        public static string Token
        {
            get
            {
                return _token;
            }
            private set
            {
                _token = value;
            }
        }

        /// <summary>
        /// Creates the session on first access and again after ConnectToService clears
        /// _sesiuneCard.
        /// </summary>
        private static ISesiuneCard SesiuneCard
        {
            get
            {
                if (_sesiuneCard == null)
                {
                    _sesiuneCard = ManagerSesiuniCard.StartSesiuneNoua();
                }

                return _sesiuneCard;
            }
        }

        private static string Server { get; set; }
        public static string CardAuthenticationState { get; private set; }
        private static StareComunicatieCuUM CardCommunicationState { get; set; }
        public static bool CardInserted { get; private set; }

        public static string ConnectToService(string server)
        {
            // Reconnecting to the same address keeps the current session and token; only the
            // terminal fields and card data below are refreshed.
            if (server != Server)
            {
                // Only the host comes from the argument; the port is fixed at 443.
                ManagerSesiuniCard.SetAdresaUnitateManagement(server, 443);
                Server = server;
                _sesiuneCard = null;
                // The events go to the new session, the one used from here on.
                SesiuneCard.StareCardInTerminalSchimbata += SesiuneCard_StareCardInTerminalSchimbata;
                SesiuneCard.StareAutentificareSchimbata += SesiuneCard_StareAutentificareSchimbata;
                SesiuneCard.StareComunicatieCuUMSchimbata += SesiuneCard_StareComunicatieCuUMSchimbata;
                Token = GetToken(SesiuneCard);
            }

            CardReader = SesiuneCard.TerminalCurent.ToString();
            IsCardReaderPresent = SesiuneCard.TerminalConectat;
            CardReaderHasKeyBoard = SesiuneCard.TerminalCuTastatura;

            var readers = ManagerSesiuniCard.GetSupportedTerminalNames();

            ReadCardInfo(SesiuneCard, Token);
            // Returns "OK" whenever no exception escapes; a failed token request or card read
            // shows only through the message box or CardAuthenticationChanged.
            return "OK";

        }

        /// <summary>
        /// Asks for six field groups in one call; 0 means success, and any other result is cast to
        /// CoduriRaspunsOperatieCard to look up its message.
        /// </summary>
        private static void ReadCardInfo(ISesiuneCard SesiuneCard, string token)
        {
            CardData obiectCard = new CardData();
            List<CoduriCampuriCard> listaDateCitire = new List<CoduriCampuriCard>();
            listaDateCitire.Add(CoduriCampuriCard.DATE_IDENTIFICARE);
            listaDateCitire.Add(CoduriCampuriCard.DATE_ADMINISTRATIVE);
            listaDateCitire.Add(CoduriCampuriCard.DATE_CONTACT);
            listaDateCitire.Add(CoduriCampuriCard.DATE_SPECIFICE);
            listaDateCitire.Add(CoduriCampuriCard.DATE_PERSONALE_RC);
            listaDateCitire.Add(CoduriCampuriCard.DATE_PERSONALE_MC);

            Dictionary<CoduriCampuriCard, CoduriRaspunsOperatieCamp> erorri = new Dictionary<CoduriCampuriCard, CoduriRaspunsOperatieCamp>();
            int result = SesiuneCard.CitesteDate(token, listaDateCitire, out obiectCard, out erorri);

            // Replaced before the result is checked, so a failed read leaves Cardinfo non-null
            // with empty fields rather than keeping earlier data.
            Cardinfo = new CardInformation();

            if (result == 0)
            {
                Cardinfo.CardNumber = obiectCard.DeviceData.NumarCard.Valoare.ToString();
                Cardinfo.CID = obiectCard.DateAdministrative.NumarAsigurat.Valoare.ToString();
                Cardinfo.CNP = obiectCard.DateIdentificare.CNP.Valoare.ToString();
                Cardinfo.Name = obiectCard.DateIdentificare.Nume.Valoare.ToString() + " " + obiectCard.DateIdentificare.Prenume.Valoare.ToString();

                CardDataRead?.Invoke(null, EventArgs.Empty);
            }
            else
            {
                CardAuthenticationChanged?.Invoke(null, new CardStatusChangeEventArgs(StariAutentificare.Esuat, new MesajeRaspunsCard()[(CoduriRaspunsOperatieCard)result]));
            }
        }

        private static string GetToken(ISesiuneCard SesiuneCard)
        {
            // The same cif is both the first argument to ObtineToken and the CUI in the
            // identifier.
            var cif = GetTokenDataDataManager.GetTokenData.cif;
            var identificator = new IdentificatorDrepturi()
            {
                NumarContract = GetTokenDataDataManager.GetTokenData.contractNo
            ,
                DataContract = GetTokenDataDataManager.GetTokenData.contractData
            ,
                CasaAsigurare = GetTokenDataDataManager.GetTokenData.insuranceHouse
            ,
                TipFurnizor = GetTokenDataDataManager.GetTokenData.contractType
            ,
                CUI = GetTokenDataDataManager.GetTokenData.cif
            };

            try
            {
                _token = SesiuneCard.ObtineToken(cif, identificator);
                TokenObtained?.Invoke(null, EventArgs.Empty);
            }
            catch (Exception)
            {
                // On failure the previous token stays, null on the first connection, and the
                // caller carries on with it.
                MessageBox.Show("Mod de lucru offline.", "Offline", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            return _token;
        }

        private static void SesiuneCard_UserInputRequired(object sender, ReadCardTextEventArgs e)
        {
            // A null PIN means the dialog was closed without OK, which cancels the SDK's input
            // request.
            eCardPassword epassword = new eCardPassword(e.Prompt);
            string pass = epassword.GetPin();
            if (pass == null) e.Cancel = true;
            else
            {
                e.Result = pass;
            }
        }

        private static void SesiuneCard_StareComunicatieCuUMSchimbata(StareComunicatieCuUM stareComunicatieCuUM)
        {
            CardCommunicationState = stareComunicatieCuUM;
        }

        private static void SesiuneCard_StareAutentificareSchimbata(StariAutentificare stareAutentificare)
        {
            // Kept as the enum's name text, then re-raised with the state and no message.
            CardAuthenticationState = stareAutentificare.ToString();
            CardAuthenticationChanged?.Invoke(null, new CardStatusChangeEventArgs(stareAutentificare));
        }

        private static void SesiuneCard_StareCardInTerminalSchimbata(StareCardInTerminal stareCardInTerminal)
        {
            // CardConnected goes out before the read, so its handlers see Cardinfo still holding
            // the previous value or null.
            if (stareCardInTerminal == StareCardInTerminal.Prezent)
            {
                CardInserted = true;
                CardConnected?.Invoke(null, EventArgs.Empty);

                // The PIN prompt is attached only when TerminalCuTastatura is false.
                if (!SesiuneCard.TerminalCuTastatura)
                {
                    SesiuneCard.UserInputRequired += SesiuneCard_UserInputRequired;
                }

                // Reads with the current Token, which may still be null if no token was obtained.
                ReadCardInfo(SesiuneCard, Token);
            }
            else if (stareCardInTerminal == StareCardInTerminal.Absent)
            {
                CardInserted = false;
                // The session is stopped but _sesiuneCard is kept, so later SesiuneCard accesses
                // return this same object.
                SesiuneCard.Stop();
                Cardinfo = null;

                // Same check as on insertion, so the handler removed is the one that was added.
                if (!SesiuneCard.TerminalCuTastatura)
                {
                    SesiuneCard.UserInputRequired -= SesiuneCard_UserInputRequired;
                }

                CardDisconnected?.Invoke(null, EventArgs.Empty);

            }
        }
    }
}

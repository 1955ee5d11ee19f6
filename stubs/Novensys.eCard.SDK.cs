// Stands in for the Novensys eCard SDK (the reader SDK of the Romanian health-insurance card),
// which no package registry serves: the members that FENRATRA.common's ECardOperations uses. It
// plays one reader without a keyboard with one card inserted, whose data and PIN are kept in
// memory; the PIN is asked through UserInputRequired (ECardOperations answers it with the
// eCardPassword dialog), and the state events fire when the authentication or the link to the
// management unit (UM) changes state.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using Novensys.eCard.SDK.Entities;
using Novensys.eCard.SDK.Entities.SmartCard;

namespace Novensys.eCard.SDK.Entities
{
    /// <summary>
    /// The provider's contract for which a token is asked.
    /// </summary>
    public class IdentificatorDrepturi
    {
        public string NumarContract { get; set; }
        public DateTime DataContract { get; set; }
        public string CasaAsigurare { get; set; }
        public string TipFurnizor { get; set; }
        public string CUI { get; set; }
    }
}

namespace Novensys.eCard.SDK.Entities.SmartCard
{
    public enum CoduriCampuriCard
    {
        DATE_IDENTIFICARE,
        DATE_ADMINISTRATIVE,
        DATE_CONTACT,
        DATE_SPECIFICE,
        DATE_PERSONALE_RC,
        DATE_PERSONALE_MC
    }

    public class CampCard
    {
        public string Valoare { get; set; }
    }

    public class DeviceData
    {
        public CampCard NumarCard { get; } = new CampCard();
    }

    public class DateAdministrative
    {
        public CampCard NumarAsigurat { get; } = new CampCard();
    }

    public class DateIdentificare
    {
        public CampCard CNP { get; } = new CampCard();
        public CampCard Nume { get; } = new CampCard();
        public CampCard Prenume { get; } = new CampCard();
    }

    /// <summary>
    /// What a read returns; only the groups that were asked for are filled.
    /// </summary>
    public class CardData
    {
        public DeviceData DeviceData { get; set; }
        public DateAdministrative DateAdministrative { get; set; }
        public DateIdentificare DateIdentificare { get; set; }
    }
}

namespace Novensys.eCard.SDK
{
    public enum StariAutentificare
    {
        Neautentificat,
        Autentificat,
        Esuat
    }

    public enum StareCardInTerminal
    {
        Absent,
        Prezent
    }

    public enum StareComunicatieCuUM
    {
        Deconectat,
        Conectat
    }

    public enum CoduriRaspunsOperatieCard
    {
        Reusit = 0,
        PinIncorect,
        OperatieAnulata,
        TokenInvalid,
        CardDejaActivat
    }

    public enum CoduriRaspunsOperatieCamp
    {
        Reusit = 0,
        CampIndisponibil
    }

    /// <summary>
    /// The text shown to the user for each card operation result.
    /// </summary>
    public class MesajeRaspunsCard
    {
        public string this[CoduriRaspunsOperatieCard cod]
        {
            get
            {
                switch (cod)
                {
                    case CoduriRaspunsOperatieCard.Reusit: return "Operatie reusita.";
                    case CoduriRaspunsOperatieCard.PinIncorect: return "PIN incorect.";
                    case CoduriRaspunsOperatieCard.OperatieAnulata: return "Operatie anulata.";
                    case CoduriRaspunsOperatieCard.TokenInvalid: return "Token invalid.";
                    case CoduriRaspunsOperatieCard.CardDejaActivat: return "Cardul este deja activat.";
                    default: return "Eroare necunoscuta (" + (int)cod + ").";
                }
            }
        }
    }

    /// <summary>
    /// Asks the user for text (the PIN): set Result, or Cancel to give up.
    /// </summary>
    public class ReadCardTextEventArgs : EventArgs
    {
        public ReadCardTextEventArgs(string prompt)
        {
            Prompt = prompt;
        }

        public string Prompt { get; }
        public bool Cancel { get; set; }
        public string Result { get; set; }
    }

    public interface ISesiuneCard
    {
        object TerminalCurent { get; }
        bool TerminalConectat { get; }
        bool TerminalCuTastatura { get; }

        event Action<StareCardInTerminal> StareCardInTerminalSchimbata;
        event Action<StariAutentificare> StareAutentificareSchimbata;
        event Action<StareComunicatieCuUM> StareComunicatieCuUMSchimbata;
        event EventHandler<ReadCardTextEventArgs> UserInputRequired;

        byte[] ComputeHash(byte[] date);
        CoduriRaspunsOperatieCard SchimbaPIN(string token);
        CoduriRaspunsOperatieCard ActiveazaCard(string token);
        int CitesteDate(string token, List<CoduriCampuriCard> campuri, out CardData date, out Dictionary<CoduriCampuriCard, CoduriRaspunsOperatieCamp> erori);
        string ObtineToken(string cif, IdentificatorDrepturi identificator);
        void Stop();
    }

    /// <summary>
    /// The one reader, without a keyboard, and the card that stays in it.
    /// </summary>
    public static class ManagerSesiuniCard
    {
        internal const string NumeTerminal = "eCard Terminal 0";

        internal static string AdresaUM { get; private set; }

        internal static readonly Card Card = new Card
        {
            NumarCard = "1234567890", NumarAsigurat = "1800101221144", CNP = "1800101221144", Nume = "POPESCU", Prenume = "ION", Pin = "1234"
        };

        public static ISesiuneCard StartSesiuneNoua()
        {
            return new SesiuneCard();
        }

        public static void SetAdresaUnitateManagement(string adresa, int port)
        {
            AdresaUM = adresa + ":" + port;
        }

        public static string[] GetSupportedTerminalNames()
        {
            return new[] { NumeTerminal };
        }
    }

    /// <summary>
    /// A card: its data and its PIN.
    /// </summary>
    internal class Card
    {
        public string NumarCard, NumarAsigurat, CNP, Nume, Prenume, Pin;
        public bool Activat;
    }

    internal class SesiuneCard : ISesiuneCard
    {
        private StariAutentificare _stareAutentificare = StariAutentificare.Neautentificat;
        private StareComunicatieCuUM _stareComunicatie = StareComunicatieCuUM.Deconectat;
        private string _token;

        public object TerminalCurent => ManagerSesiuniCard.NumeTerminal;
        public bool TerminalConectat => true;
        public bool TerminalCuTastatura => false;

        /// <summary>
        /// The card is in the reader before anyone watches it and stays there: each new subscriber is
        /// told at once that it is present, and no change follows.
        /// </summary>
        public event Action<StareCardInTerminal> StareCardInTerminalSchimbata
        {
            add { value(StareCardInTerminal.Prezent); }
            remove { }
        }

        public event Action<StariAutentificare> StareAutentificareSchimbata;
        public event Action<StareComunicatieCuUM> StareComunicatieCuUMSchimbata;
        public event EventHandler<ReadCardTextEventArgs> UserInputRequired;

        public byte[] ComputeHash(byte[] date)
        {
            using (var sha = SHA256.Create())
            {
                return sha.ComputeHash(date);
            }
        }

        /// <summary>
        /// Asks for the current PIN and then the new one, and stores the new PIN on the card.
        /// </summary>
        public CoduriRaspunsOperatieCard SchimbaPIN(string token)
        {
            if (token == null || token != _token)
                return CoduriRaspunsOperatieCard.TokenInvalid;

            CoduriRaspunsOperatieCard cod = Autentifica();
            if (cod != CoduriRaspunsOperatieCard.Reusit)
                return cod;

            string pinNou = CerePin("Introduceti PIN-ul nou");
            if (string.IsNullOrEmpty(pinNou))
                return CoduriRaspunsOperatieCard.OperatieAnulata;

            ManagerSesiuniCard.Card.Pin = pinNou;
            return CoduriRaspunsOperatieCard.Reusit;
        }

        /// <summary>
        /// Asks for the PIN and marks the card as activated.
        /// </summary>
        public CoduriRaspunsOperatieCard ActiveazaCard(string token)
        {
            if (token == null || token != _token)
                return CoduriRaspunsOperatieCard.TokenInvalid;
            if (ManagerSesiuniCard.Card.Activat)
                return CoduriRaspunsOperatieCard.CardDejaActivat;

            CoduriRaspunsOperatieCard cod = Autentifica();
            if (cod == CoduriRaspunsOperatieCard.Reusit)
                ManagerSesiuniCard.Card.Activat = true;
            return cod;
        }

        /// <summary>
        /// Returns 0 and the asked-for groups that this card holds; the other groups are listed in
        /// erori.
        /// </summary>
        public int CitesteDate(string token, List<CoduriCampuriCard> campuri, out CardData date, out Dictionary<CoduriCampuriCard, CoduriRaspunsOperatieCamp> erori)
        {
            Card card = ManagerSesiuniCard.Card;
            date = new CardData();
            erori = new Dictionary<CoduriCampuriCard, CoduriRaspunsOperatieCamp>();

            date.DeviceData = new DeviceData { NumarCard = { Valoare = card.NumarCard } };
            foreach (CoduriCampuriCard camp in campuri)
            {
                switch (camp)
                {
                    case CoduriCampuriCard.DATE_IDENTIFICARE:
                        date.DateIdentificare = new DateIdentificare
                        {
                            CNP = { Valoare = card.CNP },
                            Nume = { Valoare = card.Nume },
                            Prenume = { Valoare = card.Prenume }
                        };
                        break;
                    case CoduriCampuriCard.DATE_ADMINISTRATIVE:
                        date.DateAdministrative = new DateAdministrative { NumarAsigurat = { Valoare = card.NumarAsigurat } };
                        break;
                    default:
                        erori[camp] = CoduriRaspunsOperatieCamp.CampIndisponibil;
                        break;
                }
            }
            return (int)CoduriRaspunsOperatieCard.Reusit;
        }

        /// <summary>
        /// Connects to the management unit and returns a token for this card and contract; throws
        /// when the management unit's address is not set.
        /// </summary>
        public string ObtineToken(string cif, IdentificatorDrepturi identificator)
        {
            if (ManagerSesiuniCard.AdresaUM == null)
                throw new InvalidOperationException("Adresa unitatii de management nu este setata.");

            SetStareComunicatie(StareComunicatieCuUM.Conectat);
            string sursa = string.Join("|", ManagerSesiuniCard.AdresaUM, ManagerSesiuniCard.Card.NumarCard, cif, identificator.NumarContract,
                identificator.DataContract.ToString("yyyy-MM-dd"), identificator.CasaAsigurare, identificator.TipFurnizor, identificator.CUI);
            _token = Convert.ToBase64String(ComputeHash(Encoding.UTF8.GetBytes(sursa)));
            return _token;
        }

        /// <summary>
        /// Ends the card session: the token is dropped and the link to the management unit closed.
        /// </summary>
        public void Stop()
        {
            _token = null;
            SetStareAutentificare(StariAutentificare.Neautentificat);
            SetStareComunicatie(StareComunicatieCuUM.Deconectat);
        }

        private CoduriRaspunsOperatieCard Autentifica()
        {
            string pin = CerePin("Introduceti PIN-ul cardului");
            if (pin == null)
                return CoduriRaspunsOperatieCard.OperatieAnulata;
            if (pin != ManagerSesiuniCard.Card.Pin)
            {
                SetStareAutentificare(StariAutentificare.Esuat);
                return CoduriRaspunsOperatieCard.PinIncorect;
            }
            SetStareAutentificare(StariAutentificare.Autentificat);
            return CoduriRaspunsOperatieCard.Reusit;
        }

        /// <summary>
        /// The reader has no keyboard, so the PIN comes from UserInputRequired; null when nobody
        /// answers or the user cancels.
        /// </summary>
        private string CerePin(string prompt)
        {
            var e = new ReadCardTextEventArgs(prompt);
            UserInputRequired?.Invoke(this, e);
            return e.Cancel ? null : e.Result;
        }

        private void SetStareAutentificare(StariAutentificare stare)
        {
            if (stare == _stareAutentificare)
                return;
            _stareAutentificare = stare;
            StareAutentificareSchimbata?.Invoke(stare);
        }

        private void SetStareComunicatie(StareComunicatieCuUM stare)
        {
            if (stare == _stareComunicatie)
                return;
            _stareComunicatie = stare;
            StareComunicatieCuUMSchimbata?.Invoke(stare);
        }
    }
}

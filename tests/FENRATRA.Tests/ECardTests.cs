/*
 * Runs ECardOperations end to end against one configured reader. The constructor sets the token
 * data and then connects. Each test then reads the static card state or drives the PIN prompts
 * through Dialogs. xUnit builds a new instance for every test, so the connection is made again
 * before each one.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using FENRATRA.common;
using Xunit;

namespace FENRATRA.Tests
{
    /// <summary>
    /// ECardOperations against the card-reader stand-in (stubs/Novensys.eCard.SDK.cs): one reader without
    /// a keypad, one card inserted, PIN 1234.
    /// </summary>
    public class ECardTests
    {
        public ECardTests()
        {
            // The token data is set before ConnectToService is called. That way it is already in
            // place when the connection is made.
            ECardOperations.GetTokenDataDataManager.GetTokenData = new ECardOperations.GetTokenDataPack
            {
                contractNo = "C-17", contractData = new DateTime(2024, 1, 1), insuranceHouse = "CASMB", contractType = "LAB", cif = "RO123"
            };
            Assert.Equal("OK", ECardOperations.ConnectToService("127.0.0.1"));
        }

        [Fact]
        public void ConnectToService_ReadsCard_ThenSignsChangesPinAndActivates()
        {
            Assert.True(ECardOperations.CardInserted);
            Assert.False(ECardOperations.CardReaderHasKeyBoard);
            Assert.Equal(new[] { "1234567890", "1800101221144", "1800101221144", "POPESCU ION" },
                new[] { ECardOperations.Cardinfo.CardNumber, ECardOperations.Cardinfo.CID, ECardOperations.Cardinfo.CNP, ECardOperations.Cardinfo.Name });
            using (var sha = SHA256.Create())
            {
                // The expected signature is the Base64 text of the SHA-256 hash of the UTF-8
                // bytes. The same input must therefore always give the same string.
                Assert.Equal(Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes("semnat"))), ECardOperations.DigitallySignWithCard("semnat"));
            }

            // The answers are taken in order. ChangeCardPIN uses 1234 as the current PIN and 4321
            // as the new one. ActivateCard is then given 4321, so activation passes only if the
            // change took effect.
            using (var dialogs = new Dialogs("1234", "4321", "4321"))
            {
                Assert.True(ECardOperations.ChangeCardPIN(out string message), message);
                Assert.True(ECardOperations.ActivateCard(out message), message);
                Assert.Equal(new[] { "Introduceti PIN-ul cardului", "Introduceti PIN-ul nou", "Introduceti PIN-ul cardului" }, dialogs.Seen);
            }
            Assert.Equal("Autentificat", ECardOperations.CardAuthenticationState);
        }

        [Theory]
        [InlineData("0000", "PIN incorect.")]
        [InlineData(null, "Operatie anulata.")] // the PIN dialog is closed without OK
        public void ChangeCardPIN_WrongOrCancelledPin_Fails(string pin, string expected)
        {
            // A null answer stands for a prompt closed without OK. ChangeCardPIN must report this
            // as a cancelled operation, not as a wrong PIN.
            using (new Dialogs(pin))
            {
                Assert.False(ECardOperations.ChangeCardPIN(out string message));
                Assert.Equal(expected, message);
            }
        }
    }
}

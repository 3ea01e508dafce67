/*
 * Tests the CommonClass helpers: round trips through EncryptDecrypt and XorC, the shape of a
 * RandomPassword, two fn_Validate rules of ClsValidateData, and SendMail delivery captured by a
 * netDumbster SMTP server on port 25250. Each test builds its own objects, so the tests share no
 * state.
 */
using System;
using System.Linq;
using CommonClass;
using netDumbster.smtp;
using Xunit;

namespace Libraries.Tests
{
    public class CommonClassTests
    {
        [Fact]
        public void EncryptDecryptRoundTripsWithPassphrase()
        {
            string cipher = EncryptDecrypt.Encrypt("Server=db;Password=p1", "key");
            Assert.NotEqual("Server=db;Password=p1", cipher);
            Assert.Equal("Server=db;Password=p1", EncryptDecrypt.Decrypt(cipher, "key"));
            // The overloads without a passphrase must also round trip with each other.
            Assert.Equal("plain", EncryptDecrypt.Decrypt(EncryptDecrypt.Encrypt("plain")));
        }

        [Fact]
        public void XorCDecryptsWhatItEncrypted()
        {
            string scrambled = Encrypt.XorC("#End#,a:1#End#<xbrl/>", "k1");
            Assert.NotEqual("#End#,a:1#End#<xbrl/>", scrambled);
            // A leading "xxx" marks the text as scrambled: XorC strips it and undoes the XOR.
            Assert.Equal("#End#,a:1#End#<xbrl/>", Encrypt.XorC("xxx" + scrambled, "k1"));
        }

        [Fact]
        public void RandomPasswordIsFourLettersAndFourDigits()
        {
            string password = new RandomPassword().GetPassword();
            Assert.Matches("^[a-z]{4}[0-9]{4}$", password);
        }

        [Fact]
        public void PasswordRuleNeedsCapitalLetter()
        {
            ClsValidateData v = new ClsValidateData();
            // The two inputs differ only in the case of the first letter, so the upper-case letter
            // alone decides the result under rule 9.
            Assert.True(v.fn_Validate("Abcdefg1!", 9, 0));
            Assert.False(v.fn_Validate("abcdefg1!", 9, 0));
        }

        [Fact]
        public void AlphabetsWithOthersRuleTakesDotDashUnderscoreOnly()
        {
            ClsValidateData v = new ClsValidateData();
            // Letters, digits, dot, dash, underscore and space all pass, while angle brackets and
            // '@' fail.
            Assert.True(v.fn_Validate("Ab-1.c_d e", 10, 0));
            Assert.False(v.fn_Validate("a<b>", 10, 0));
            Assert.False(v.fn_Validate("a@b", 10, 0));
        }

        [Fact]
        public void SendMailDeliversToConfiguredSmtpHost()
        {
            using (SimpleSmtpServer server = SimpleSmtpServer.Start(25250))
            {
                // The third argument is null, yet exactly one To and one Cc address are still
                // expected.
                SendMail.SendMailMessage("returns@example.com", "officer@example.com", null, "cc@example.com", "Return 1007", "Filed.");

                // Single() fails the test unless exactly one message reached the server.
                SmtpMessage mail = server.ReceivedEmail.Single();
                Assert.Equal("officer@example.com", mail.ToAddresses.Single().Address);
                Assert.Equal("cc@example.com", mail.CcAddresses.Single().Address);
                Assert.Equal("Return 1007", mail.Headers["Subject"]);
                Assert.Contains("Filed.", mail.MessageParts[0].BodyData);
            }
        }
    }
}

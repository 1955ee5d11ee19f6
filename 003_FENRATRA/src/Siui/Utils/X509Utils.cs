/*
 * Reads the current user's personal certificate store into a generic list and formats
 * distinguished names as upper-case text. GetCertificatesList hands an empty collection to the
 * store reader, which fills it and reports how many certificates it added. The reader first builds
 * a text summary of each certificate in a StringBuilder, then copies each certificate from its raw
 * bytes and keeps only those not already in the collection. DecodeForSiui is an extension on
 * X500DistinguishedName that renders the name with commas, in upper case and with S= changed to
 * ST=.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace FENRATRA.Siui.Utils
{
    public static class X509Utils
    {
        /// <summary>
        /// wraps the ugly x509 store logic and the cantankerous x509 list into a managed
        /// generic list. It also removes duplicates based on cert.Equals().
        /// </summary>
        /// <returns>list of certificates found in cert store</returns>
        public static List<X509Certificate2> GetCertificatesList()
        {
            var found = new X509Certificate2Collection();

            AppendCertificatesFromLocalStore(found);

            // An empty store gives an empty list.
            return found.OfType<X509Certificate2>().ToList();
        }

        /// <summary>
        /// Returns how many certificates the second loop added, not how many the store holds.
        /// </summary>
        private static int AppendCertificatesFromLocalStore(X509Certificate2Collection list)
        {
            int count = 0;

            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);

            // OpenExistingOnly opens the store only if it already exists and never creates it.
            store.Open(OpenFlags.OpenExistingOnly);
            try
            {
                var certList = store.Certificates;

                var sb = new StringBuilder(
                    string.Format("Found {0} certificates in current user's local store:"
                    , certList.Count));
                foreach (var cert in certList)
                {
                    // Gives the key usage flags as text, e.g. "DigitalSignature, KeyEncipherment",
                    // or null if no Key Usage extension is found.
                    var keyUsage = cert
                        .Extensions
                        .Cast<X509Extension>()
                        .Where(ext => ext.Oid.FriendlyName == "Key Usage")
                        .Select(ext => ((X509KeyUsageExtension)ext).KeyUsages.ToString())
                        .FirstOrDefault();

                    var enhancedKeyUsage = cert
                        .Extensions
                        .Cast<X509Extension>()
                        .Where(ext => ext.Oid.FriendlyName == "Enhanced Key Usage")
                        .Select(ext => ((X509EnhancedKeyUsageExtension)ext).EnhancedKeyUsages)
                        .FirstOrDefault();

                    if (enhancedKeyUsage != null)
                    {
                        // Appends each enhanced usage by friendly name, e.g. "DigitalSignature"
                        // plus Client Authentication gives "DigitalSignature, (X) Client
                        // Authentication".
                        keyUsage = enhancedKeyUsage
                            .Cast<Oid>()
                            .Aggregate(keyUsage, (current, oid) => current + ", (X) " + oid.FriendlyName);
                    }

                    // The triple braces print the serial inside literal braces, and ++count
                    // numbers certificates from 1.
                    sb.AppendFormat("\r\n" +
                               "Certificate #{6}: {{{0}}}\r\n" +
                               "\tSubject: {1}\r\n" +
                               "\tIssued by: {2}\r\n" +
                               "\tValid between {3} and {4}\r\n" +
                               "\tKey usage: {5}"
                               ,
                                cert.SerialNumber,
                                cert.Subject,
                                cert.Issuer,
                                cert.NotBefore,
                                cert.NotAfter,
                                keyUsage,
                                ++count);
                }

                // Resets the counter so the return value counts only certificates added below.
                count = 0;
                foreach (X509Certificate2 cert in certList)
                {
                    // Copies each certificate from its raw bytes, then Reset frees the store's own
                    // certificate object.
                    X509Certificate2 x = new X509Certificate2();
                    byte[] rawData = cert.RawData;
                    x.Import(rawData);
                    cert.Reset();
                    // X509Certificate equality compares issuer and serial number, so a certificate
                    // with the same pair is skipped.
                    if (!list.Contains(x))
                    {
                        list.Add(x);
                        count++;
                    }
                }
            }
            catch (CryptographicException)
            {
            }
            finally
            {
                store.Close();
            }

            return count;
        }

        /// <summary>
        /// Gets a string X500DistinguishedName in SIUI format
        /// </summary>
        public static string DecodeForSiui(this X500DistinguishedName issuerName)
        {
            // Turns "CN=Foo, S=Bar" into "CN=FOO, ST=BAR"; if Decode gives null, the
            // null-conditional operators return null.
            var decoded = issuerName.Decode(X500DistinguishedNameFlags.UseCommas);
            return decoded?.ToUpperInvariant()?.Replace(", S=", ", ST=");
        }
    }
}

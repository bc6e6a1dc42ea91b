/*
 * Loads a public certificate embedded in the assembly on first access and keeps it for later
 * reads. Both properties share one field, so they return the same instance, and Dispose releases
 * it.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;

namespace Unity.Licensing.EntitlementResolver
{
    public sealed class LicensePublicKeyCertificateStore : ILicensePublicKeyCertificateStore, IDisposable
    {
        public const string UnityPublicCertificateName = "Unity.cer";

        X509Certificate2 m_UnityPublicCertificate;

        public X509Certificate2 UlfLicensePublicCertificate =>
            m_UnityPublicCertificate ?? (m_UnityPublicCertificate = LoadEmbeddedCertificate(UnityPublicCertificateName));

        public X509Certificate2 UnityPublicCertificate =>
            m_UnityPublicCertificate ?? (m_UnityPublicCertificate = LoadEmbeddedCertificate(UnityPublicCertificateName));

        public static X509Certificate2 LoadEmbeddedCertificate(string path, string password = null)
        {
            // The resource name is resolved relative to the namespace of this type.
            using var resourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(typeof(LicensePublicKeyCertificateStore), path);
            using var ms = new MemoryStream();
            resourceStream.CopyTo(ms);
            // The resource bytes are copied into memory so the certificate constructor can take
            // them as an array.
            return new X509Certificate2(ms.GetBuffer(), password);
        }

        public void Dispose()
        {
            m_UnityPublicCertificate?.Dispose();
        }
    }
}

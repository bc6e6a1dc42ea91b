/*
 * Gives two public certificates: one for activation licence files, one for Unity licences.
 */
using System.Security.Cryptography.X509Certificates;

namespace Unity.Licensing.EntitlementResolver
{
    public interface ILicensePublicKeyCertificateStore
    {
        X509Certificate2 UlfLicensePublicCertificate { get; }
        X509Certificate2 UnityPublicCertificate { get; }
    }
}

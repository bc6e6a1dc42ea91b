/*
 * Creates a one-off RSA signing certificate, builds a licence with one entitlement group bound to
 * a machine id, signs it into a temp file, then loads that file with only the public certificate.
 * The resolver validates the group against MachineContext, whose single Machine.Id entry matches
 * the group's identifier. It lists active entitlements matching a wildcard, then prints each
 * group's status after computing its validation errors. The temp file is deleted at the end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Microsoft.Extensions.Logging.Abstractions;
using Unity.Licensing.EntitlementContext;
using Unity.Licensing.EntitlementResolver;
using Unity.Licensing.EntitlementResolver.License;
using Unity.Licensing.EntitlementResolver.License.Xml;
using Schema = Unity.Licensing.EntitlementResolver.License.Xml.Schema;

// Writes a signed licence with a throwaway certificate, reads it back, resolves it against this
// program's machine context and prints the active entitlements and each group's status.
using var rsa = RSA.Create(2048);
var request = new CertificateRequest("CN=Example licence signer", rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
// Validity runs from one day ago to one day ahead, so the certificate is current when it is used.
using var signingCertificate = request.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddDays(1));
// Exporting as Cert keeps only the public part, so the reading side below holds no private key.
using var publicCertificate = X509CertificateLoader.LoadCertificate(signingCertificate.Export(X509ContentType.Cert));

var group = new Schema.EntitlementGroup
{
    Id = "example-group",
    Product = "Example Product",
    Context = new Schema.Context { StartDate = DateTime.UtcNow.AddDays(-1), EndDate = DateTime.UtcNow.AddDays(30) }
};
// This type and id equal the only entry in MachineContext, so the binding can match this machine.
group.Context.Identifiers.Add(new Schema.Identifier { Type = "Machine.Id", Id = "example-machine" });
group.Entitlements.Add(new Schema.Entitlement { Id = "com.unity.editor", Count = "1" });
group.Entitlements.Add(new Schema.Entitlement { Id = "com.unity.editor.ui", Count = "1" });
var license = new Schema.License { LicenseType = Schema.LicenseType.Assigned };
license.EntitlementGroups.Add(group);

var path = Path.Combine(Path.GetTempPath(), "example-license.xml");
// The using block closes the stream so the signed file is complete before UnityLicense reads it at
// the next step.
using (var stream = File.Create(path))
{
    license.WriteToStream(signingCertificate, stream);
}
Console.WriteLine($"Wrote {path}");

var unityLicense = new UnityLicense(path, publicCertificate);
var contextValidator = new ContextValidator(NullLogger<ContextValidator>.Instance, new MachineContext());
var resolver = new UnityLicenseResolver(NullLogger<UnityLicenseResolver>.Instance, new List<UnityLicense> { unityLicense }, contextValidator);

// The trailing asterisk asks for every entitlement under com.unity.editor; both entitlements added
// above fall under it.
foreach (var entitlement in resolver.FindActiveEntitlements("com.unity.editor.*"))
{
    Console.WriteLine($"Active entitlement: {entitlement}");
}

foreach (IEntitlementGroup entitlementGroup in resolver.GetAllEntitlementGroups())
{
    // Errors are computed before GetStatus reads the group's status on the next line.
    contextValidator.ComputeValidationErrors(entitlementGroup);
    Console.WriteLine($"Group {entitlementGroup.Identifier} ({entitlementGroup.ProductName}): {entitlementGroup.GetStatus()}");
}

File.Delete(path);

/// <summary>
/// Fixed context with one key, standing in for real machine data.
/// </summary>
class MachineContext : IContextProvider
{
    private readonly Dictionary<string, string> m_Values = new Dictionary<string, string> { ["Machine.Id"] = "example-machine" };

    public IEnumerable<string> Keys => m_Values.Keys;

    public bool TryGetValue(string key, out string value) => m_Values.TryGetValue(key, out value);
}

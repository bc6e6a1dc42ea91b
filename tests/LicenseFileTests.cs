/*
 * Tests the round trip from an XML licence model, signed with a throwaway certificate, through the
 * UnityLicense reader and the resolver built on it. TwoGroupLicense and the TestSupport builders
 * create schema objects, and WriteLicense signs them into a temp file. Each test loads the file
 * back with the matching public certificate, a wrong certificate, or altered content. The
 * remaining tests cover XML handling outside the signing path: schema validation of licences and
 * package access control lists, and XmlDocument helpers for copying nodes and saving compactly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Microsoft.Extensions.Logging.Abstractions;
using Unity.Licensing.EntitlementResolver.License;
using Unity.Licensing.EntitlementResolver.License.Xml;
using Unity.Licensing.EntitlementResolver.Xml;
using Xunit;
using static Unity.Licensing.EntitlementResolver.Tests.TestSupport;
using Acl = Unity.Licensing.EntitlementResolver.Package.Xml.Schema;
using Schema = Unity.Licensing.EntitlementResolver.License.Xml.Schema;

namespace Unity.Licensing.EntitlementResolver.Tests
{
    public class LicenseFileTests
    {
        /// <summary>
        /// One RSA signer is created for the class; k_Public is built from it and carries only the
        /// certificate, so readers verify without the private key.
        /// </summary>
        private static readonly X509Certificate2 k_Signer = CreateCertificate();
        private static readonly X509Certificate2 k_Public = PublicPart(k_Signer);

        /// <summary>
        /// Builds a licence with one fully specified group, one group from XmlGroup and one
        /// revocation, covering every field the read-back test checks.
        /// </summary>
        private static Schema.License TwoGroupLicense(DateTime start, DateTime end, DateTime update)
        {
            var custom = new XmlDocument();
            custom.LoadXml("<Seats Region=\"eu\">5</Seats>");
            var first = new Schema.EntitlementGroup
            {
                Id = "group-1",
                Product = "Product One",
                Context = new Schema.Context { StartDate = start, EndDate = end, UpdateDate = update }
            };
            // The raw Id holds the escaped text "a&amp;b"; RequiredContext is expected to expose
            // it decoded as "a&b".
            first.Context.Identifiers.Add(new Schema.Identifier { Type = "Machine.Id", Id = "a&amp;b" });
            first.Context.Identifiers.Add(new Schema.Identifier { Type = "User.Id", Id = "user-1" });
            // Count is a string in the schema; the read side is expected to parse it to the
            // integer 3 and to give 1 when it is absent, as on the next entitlement.
            first.Entitlements.Add(new Schema.Entitlement { Id = "com.unity.editor", Count = "3" });
            // An arbitrary XML element attached to an entitlement is expected to come back
            // unchanged as CustomData.
            first.Entitlements.Add(new Schema.Entitlement { Id = "com.unity.editor.ui", Any = custom.DocumentElement });
            var license = new Schema.License { LicenseType = Schema.LicenseType.Floating, LeaseToken = "lease-1" };
            license.EntitlementGroups.Add(first);
            license.EntitlementGroups.Add(XmlGroup("group-2", "machine-1", "com.example.tool"));
            license.Revocations.Add(new Schema.Revoke { Id = "group-0", Reason = "refunded" });
            return license;
        }

        [Fact]
        public void WrittenLicenseReadsBackThroughEveryEntryPoint()
        {
            var start = new DateTime(2025, 1, 2, 3, 4, 5, DateTimeKind.Utc);
            var end = new DateTime(2030, 1, 2, 0, 0, 0, DateTimeKind.Utc);
            var update = new DateTime(2029, 6, 1, 0, 0, 0, DateTimeKind.Utc);
            // The file is signed with k_Signer and read four ways: by path, by open stream, and
            // through the two static factories, all checked against k_Public.
            var path = WriteLicense(TwoGroupLicense(start, end, update), k_Signer);
            using var stream = File.OpenRead(path);

            var licenses = new[]
            {
                new UnityLicense(path, k_Public), new UnityLicense(stream, k_Public),
                UnityLicense.GetEntitlementLicense(path, k_Public), UnityLicense.GetServerLicense(path, k_Public)
            };

            foreach (var license in licenses)
            {
                Assert.Equal(Schema.LicenseType.Floating, license.LicenseType);
                Assert.Equal("lease-1", license.LeaseToken);
                Assert.Equal(("group-0", "refunded"), (license.Revocations.Single().RevocationId, license.Revocations.Single().Reason));
                var groups = license.EntitlementGroups.ToList();
                Assert.Equal(new[] { "group-1", "group-2" }, groups.Select(g => g.Identifier));
                var group = groups[0];
                Assert.Equal((start, end, update, "Product One"), (group.ValidFrom.Value, group.ValidTo.Value, group.UpdateDate.Value, group.ProductName));
                Assert.Equal((Schema.LicenseType?) Schema.LicenseType.Floating, group.LicenseType);
                Assert.Equal("lease-1", group.LeaseToken);
                Assert.Equal(new Dictionary<string, string> { ["Machine.Id"] = "a&b", ["User.Id"] = "user-1" }, group.RequiredContext);
                var entitlements = group.Entitlements.ToList();
                Assert.Equal(("com.unity.editor", 3, null), (entitlements[0].Identifier, entitlements[0].Count, entitlements[0].CustomData));
                Assert.Equal(("com.unity.editor.ui", 1), (entitlements[1].Identifier, entitlements[1].Count));
                Assert.Equal("<Seats Region=\"eu\">5</Seats>", entitlements[1].CustomData.OuterXml);
            }

            // A licence loaded from a path takes LastUpdateTime from the file's last write time
            // and keeps the path; the licence loaded from a stream has no Path.
            Assert.Equal(File.GetLastWriteTimeUtc(path), licenses[0].EntitlementGroups.First().LastUpdateTime);
            Assert.Equal(path, licenses[0].Path);
            Assert.Null(licenses[1].Path);
        }

        [Fact]
        public void BrokenOrForeignLicensesAreRefused()
        {
            var now = DateTime.UtcNow;
            var path = WriteLicense(TwoGroupLicense(now, now.AddDays(1), now.AddDays(1)), k_Signer);
            var document = new XmlDocument();
            document.Load(path);

            // A missing file surfaces as FileNotFoundException, while the content and signature
            // problems below surface as InvalidDataException.
            Assert.Throws<FileNotFoundException>(() => new UnityLicense(path + ".missing", k_Public));

            var tampered = Path.GetTempFileName();
            // Changing one count after signing must break signature verification.
            File.WriteAllText(tampered, File.ReadAllText(path).Replace("Count=\"3\"", "Count=\"30\""));
            Assert.Throws<InvalidDataException>(() => new UnityLicense(tampered, k_Public));

            using (var otherSigner = CreateCertificate("CN=Other signer"))
            {
                // A valid signature made with a different key is refused the same way.
                Assert.Throws<InvalidDataException>(() => new UnityLicense(path, PublicPart(otherSigner)));
            }

            var unsigned = (XmlDocument) document.Clone();
            // Removing the root's last child gives InvalidOperationException rather than
            // InvalidDataException.
            unsigned.DocumentElement.RemoveChild(unsigned.DocumentElement.LastChild);
            Assert.Throws<InvalidOperationException>(() => new UnityLicense(ToStream(unsigned), k_Public));

            // Writing refuses a licence that has neither groups nor revocations, with this exact
            // message.
            var empty = Assert.Throws<InvalidDataException>(() => new Schema.License().WriteToStream(k_Signer, new MemoryStream()));
            Assert.Equal("License must contain at least one EntitlementGroup or one Revocation.", empty.Message);

            var offSchema = (XmlDocument) document.Clone();
            // Replacing LicenseType with a value the schema does not allow makes schema validation
            // throw, while the unmodified document passes through the same reader.
            offSchema.SelectSingleNode("//LicenseType").InnerText = "Unlimited";
            var reader = new LicenseXmlReader(new LicenseXmlSchemaValidator(k_Public));
            Assert.Throws<XmlSchemaValidationException>(() => reader.Read(ToStream(offSchema), validateSchema: true));
            Assert.Equal("group-1", reader.Read(ToStream(document), validateSchema: true).EntitlementGroups[0].Id);
        }

        [Fact]
        public void ResolverDropsDuplicatedAndRevokedGroupsAcrossFiles()
        {
            // first holds four groups; second repeats "same" exactly and gives "differs" other
            // content; third adds a floating group and revokes "revoked".
            var first = new Schema.License { LicenseType = Schema.LicenseType.Assigned };
            first.EntitlementGroups.Add(XmlGroup("same", "machine-1", "com.unity.editor"));
            first.EntitlementGroups.Add(XmlGroup("differs", "machine-1", "com.unity.editor.ui"));
            first.EntitlementGroups.Add(XmlGroup("revoked", "machine-1", "com.unity.editor.headless"));
            first.EntitlementGroups.Add(XmlGroup("other-machine", "machine-2", "com.unity.editor.cluster"));
            var second = new Schema.License { LicenseType = Schema.LicenseType.Assigned };
            second.EntitlementGroups.Add(first.EntitlementGroups[0]);
            second.EntitlementGroups.Add(XmlGroup("differs", "machine-1", "com.unity.editor.dark-skin"));
            var third = new Schema.License { LicenseType = Schema.LicenseType.Floating };
            third.EntitlementGroups.Add(XmlGroup("floating", "machine-1", "com.unity.editor.legacy.pro"));
            third.Revocations.Add(new Schema.Revoke { Id = "revoked" });
            // Each model is signed into its own temp file and loaded back as a UnityLicense.
            var licenses = new[] { first, second, third }.Select(l => new UnityLicense(WriteLicense(l, k_Signer), k_Public)).ToList();
            var validator = Validator(new Dictionary<string, string> { ["Machine.Id"] = "machine-1" });

            var resolver = new UnityLicenseResolver(NullLogger<UnityLicenseResolver>.Instance, licenses, validator);

            // Expected outcome: the exact duplicate "same" keeps one copy, "differs" with
            // conflicting content keeps none, "revoked" is dropped, and other-machine is still
            // listed because this list is not filtered by context.
            Assert.Equal(new[] { "floating", "other-machine", "same" }, resolver.GetAllEntitlementGroups().Select(g => g.Identifier).OrderBy(id => id));
            // FilteredOutEntitlementGroups is expected to list the second "same", one entry for
            // "differs" and the revoked group, each with a single error.
            Assert.Equal(new[] { ("same", EntitlementGroupError.DuplicateEntitlementGroup), ("differs", EntitlementGroupError.DuplicateEntitlementGroup), ("revoked", EntitlementGroupError.RevokedEntitlementGroup) },
                resolver.FilteredOutEntitlementGroups.Select(g => (g.Identifier, g.ValidationErrors.Single())));
            // Context filtering then removes other-machine, because the validator's context has
            // only machine-1.
            Assert.Equal(new[] { "floating", "same" }, resolver.GetAllEntitlementGroupsValidInContext().Select(g => g.Identifier).OrderBy(id => id));
            // The wildcard matches entitlements from both remaining groups; the cluster
            // entitlement of other-machine is excluded.
            Assert.Equal(new[] { "com.unity.editor", "com.unity.editor.legacy.pro" }, resolver.FindActiveEntitlements("com.unity.*").Select(e => e.Identifier).OrderBy(id => id));
            Assert.Equal("floating", resolver.GetAllEntitlementGroupsValidInContextByType(Schema.LicenseType.Floating).Single().Identifier);
            // The extension method is called on a null resolver and is expected to return null
            // rather than throw.
            Assert.Null(((IResolver) null).GetAllEntitlementGroupsValidInContextByType(Schema.LicenseType.Floating));
        }

        [Fact]
        public void EmbeddedPlaceholderCertificateRefusesTestLicenses()
        {
            // The store's embedded certificate has no private key and serves as both public
            // certificates; a licence signed by the test key must fail against it.
            using var store = new LicensePublicKeyCertificateStore();
            var path = WriteLicense(TwoGroupLicense(DateTime.UtcNow, DateTime.UtcNow, DateTime.UtcNow), k_Signer);

            Assert.False(store.UnityPublicCertificate.HasPrivateKey);
            Assert.Same(store.UnityPublicCertificate, store.UlfLicensePublicCertificate);
            Assert.Throws<InvalidDataException>(() => UnityLicense.GetEntitlementLicense(path, store.UnityPublicCertificate));
        }

        [Fact]
        public void PackageAccessControlListValidatesAgainstItsSchema()
        {
            var list = new Acl.PackageAccessControlList { Version = "1", Revision = 7 };
            list.LicensedPackages.Add(new Acl.Package { Id = "com.example.package" });
            var document = Serialize(new Acl.Root { PackageAccessControlList = list });
            Validate(document);

            ((XmlElement) document.SelectSingleNode("//PackageAccessControlList")).RemoveAttribute("Revision");
            // Once the Revision attribute is removed the document is expected to fail validation,
            // so the schema requires that attribute.
            Assert.Throws<XmlSchemaValidationException>(() => Validate(document));
        }

        [Fact]
        public async System.Threading.Tasks.Task XmlHelpersSaveCompactlyAndCopyNodes()
        {
            var destination = new XmlDocument();
            destination.LoadXml("<a><b /></a>");
            var source = new XmlDocument();
            source.LoadXml("<x><y k=\"v\" /></x>");

            // TryAppendExternalChild copies the node the XPath selects in another document and
            // returns false when nothing matches.
            Assert.True(destination.DocumentElement.TryAppendExternalChild(source, "//y"));
            Assert.False(destination.DocumentElement.TryAppendExternalChild(source, "//z"));
            using var stream = new MemoryStream();
            // The saved text is expected to have no space before "/>" and no XML declaration, and
            // the stream is left writable afterwards.
            await destination.SaveWithoutSelfClosingTagSpaces(stream);

            Assert.Equal("<a><b/><y k=\"v\"/></a>", Encoding.UTF8.GetString(stream.ToArray()));
            Assert.True(stream.CanWrite);
        }

        /// <summary>
        /// Both built-in schemas are added before validating, and each validation event's exception
        /// is rethrown so Assert.Throws in the caller receives it.
        /// </summary>
        private static void Validate(XmlDocument document)
        {
            document.Schemas.Add(Schema.SchemaUtility.BuiltInPackageAccessControlListSchema);
            document.Schemas.Add(Schema.SchemaUtility.BuiltInXmlDsigSchema);
            document.Validate((sender, e) => throw e.Exception);
        }

        /// <summary>
        /// Serializes with XmlSerializer into memory and reloads the result as an XmlDocument so
        /// the test can edit and validate the DOM.
        /// </summary>
        private static XmlDocument Serialize<T>(T value)
        {
            using var stream = new MemoryStream();
            new XmlSerializer(typeof(T)).Serialize(stream, value);
            stream.Position = 0;
            var document = new XmlDocument();
            document.Load(stream);
            return document;
        }

        /// <summary>
        /// The stream is rewound so readers start at the beginning; the caller owns its disposal.
        /// </summary>
        private static Stream ToStream(XmlDocument document)
        {
            var stream = new MemoryStream();
            document.Save(stream);
            stream.Position = 0;
            return stream;
        }
    }
}

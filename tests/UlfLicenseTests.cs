/*
 * Tests that activation license files are parsed, checked against a signing certificate and turned
 * into entitlement groups that resolve only on the machine they are bound to. Signed cases go
 * through SignedUlf, which writes a signed XML file to a temporary path for UlfLicense.Parse.
 * Unsigned cases build a UlfLicense straight from in-memory XML, so naming and date rules can be
 * tested with no signature. Every test shares one static signer certificate, its public part and
 * the k_Machine context passed to Validator.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml;
using Unity.Licensing.EntitlementResolver.ActivationLicenseFile.Xml.Schema;
using Unity.Licensing.EntitlementResolver.License;
using Unity.Licensing.EntitlementResolver.License.Xml;
using Unity.Licensing.EntitlementResolver.Ulf;
using Unity.Licensing.EntitlementResolver.Xml;
using Xunit;
using static Unity.Licensing.EntitlementResolver.Tests.TestSupport;
using UlfXml = Unity.Licensing.EntitlementResolver.ActivationLicenseFile.Xml.Schema;

namespace Unity.Licensing.EntitlementResolver.Tests
{
    public class UlfLicenseTests
    {
        /// <summary>
        /// Signs every file SignedUlf writes unless a signer is passed; k_Public is what Parse
        /// checks against, so a file signed by any other certificate is refused.
        /// </summary>
        private static readonly X509Certificate2 k_Signer = CreateCertificate("CN=Activation signer");
        private static readonly X509Certificate2 k_Public = PublicPart(k_Signer);

        /// <summary>
        /// Five bindings, with key 4 left empty: parsing keeps all five (Count is 5), but the
        /// required context holds only keys 1, 2 and 5.
        /// </summary>
        private const string k_Bindings = "<MachineBindings>\n    <Binding Key=\"1\" Value=\"binding-1\"/>\n    <Binding Key=\"2\" Value=\"binding-2\"/>\n    <Binding Key=\"3\" Value=\"binding-3\"/>\n    <Binding Key=\"4\" Value=\"\"/>\n    <Binding Key=\"5\" Value=\"binding-5\"/>\n  </MachineBindings>";

        /// <summary>
        /// Machine context that matches the license on keys 1, 2 and 5; its key 4 value differs
        /// from the license's empty one and key 3 is absent, yet the group still resolves.
        /// </summary>
        private static readonly Dictionary<string, string> k_Machine = new Dictionary<string, string>
        {
            ["Legacy.MachineBinding1"] = "binding-1",
            ["Legacy.MachineBinding2"] = "binding-2",
            ["Legacy.MachineBinding4"] = "binding-4",
            ["Legacy.MachineBinding5"] = "binding-5"
        };

        /// <summary>
        /// Writes the file and returns its path; the temporary files are left on disk.
        /// </summary>
        private static string SignedUlf(string bindings = k_Bindings, string stopDate = "", X509Certificate2 signer = null)
        {
            // Four prefix bytes followed by the UTF-8 serial; Parse is expected to give back
            // "SC-1234-5678" as SerialRaw.
            var developerData = Convert.ToBase64String(new byte[] { 1, 0, 0, 0 }.Concat(Encoding.UTF8.GetBytes("SC-1234-5678")).ToArray());
            // Whitespace is kept so the saved text is exactly what was signed; XML signature
            // digests are sensitive to changed whitespace.
            var document = new XmlDocument { PreserveWhitespace = true };
            // An empty StopDate by default, which parses to a null StopDate and a null group
            // ValidTo.
            document.LoadXml("<root>\n  <TimeStamp Value=\"ts-1\"/>\n  <License id=\"Terms\">\n  " + bindings +
                "\n  <MachineID Value=\"machine-id\"/>\n  <SerialHash Value=\"hash-1\"/>\n  <Features><Feature Value=\"0\"/><Feature Value=\"99\"/></Features>" +
                "\n  <DeveloperData Value=\"" + developerData + "\"/>\n  <SerialMasked Value=\"SC-1234-XXXX\"/>\n  <StartDate Value=\"2021-02-06T00:00:00\"/>" +
                "\n  <StopDate Value=\"" + stopDate + "\"/>\n  <UpdateDate Value=\"2021-02-07T12:00:00\"/>" +
                "\n  <Entitlements><Entitlement Ns=\"unity_editor\" Tag=\"UnityPro\" Type=\"EDITOR\" ValidTo=\"2030-01-01T00:00:00\"/></Entitlements>\n  </License>\n</root>");
            // Signs the element whose id is "Terms"; the tampering test relies on edits inside it
            // breaking the signature.
            document.SignXml(signer ?? k_Signer, "Terms");
            var path = Path.GetTempFileName();
            document.Save(path);
            return path;
        }

        /// <summary>
        /// Skips signing and file I/O; features and entitlements are added by value and tag only,
        /// after parsing.
        /// </summary>
        private static UlfLicense Unsigned(int[] features, string[] tags, string stopDate = null, string bindings = k_Bindings)
        {
            var document = new XmlDocument();
            // A null stopDate concatenates as an empty string, the same as passing "".
            document.LoadXml("<root><License id=\"Terms\">" + bindings + "<StopDate Value=\"" + stopDate + "\"/></License></root>");
            var xml = document.ParseTag<UlfLicenseXml>("root").Single();
            foreach (var feature in features)
            {
                xml.License.Features.Add(new IntValue { Value = feature });
            }
            foreach (var tag in tags)
            {
                xml.License.Entitlements.Add(new UlfXml.Entitlement { Tag = tag });
            }

            return new UlfLicense(xml);
        }

        [Fact]
        public void SignedUlfParsesAndResolvesOnItsOwnMachineOnly()
        {
            var path = SignedUlf();

            var ulf = UlfLicense.Parse(path, k_Public);

            // Tuples compare element by element, so one Assert covers the serial, hash, timestamp
            // and path fields.
            Assert.Equal(("SC-1234-5678", "SC-1234-XXXX", "hash-1", "ts-1", path), (ulf.SerialRaw, ulf.SerialMasked, ulf.SerialHash, ulf.TimeStamp, ulf.Path));
            Assert.Equal(("binding-1", "binding-2", "", "binding-5", 5), (ulf.MachineBinding1, ulf.MachineBinding2, ulf.MachineBinding4, ulf.MachineBinding5, ulf.MachineBindings.Count));
            Assert.False(ulf.NoHardwareCheck);
            // The date string has no zone, yet the parsed StartDate is expected to be UTC.
            Assert.Equal(new DateTime(2021, 2, 6, 0, 0, 0, DateTimeKind.Utc), ulf.StartDate);
            Assert.Equal(DateTimeKind.Utc, ulf.UpdateDate.Value.Kind);
            // DateTime equality ignores Kind, which is why the line above checks Kind separately.
            Assert.Equal(new DateTime(2021, 2, 7, 12, 0, 0), ulf.UpdateDate);
            Assert.Null(ulf.StopDate);
            // Both features are kept, including 99, which has no named meaning here; sorting
            // removes any dependence on order.
            Assert.Equal(new[] { 0, 99 }, ulf.LicenseFlags.OrderBy(f => f));
            var ulfEntitlement = Assert.Single(ulf.UlfEntitlements);
            Assert.Equal(("unity_editor", "UnityPro", "EDITOR", new DateTime(2030, 1, 1)), (ulfEntitlement.Ns, ulfEntitlement.Tag, ulfEntitlement.Type, ulfEntitlement.ValidTo.Value));

            IEntitlementGroup group = new UlfLicenseEntitlementGroup(ulf);
            Assert.Equal(("SC-1234-XXXX", "hash-1", "Unity Pro", true), (group.Identifier, group.IdentifierHash, group.ProductName, group.IsUlf));
            // ValidTo stays null without a stop date, even though the entitlement itself carries a
            // 2030 ValidTo.
            Assert.Null(group.ValidTo);

            var matching = new ManualResolver(Validator(k_Machine));
            matching.AddEntitlementGroup(group);
            Assert.Same(group, Assert.Single(matching.GetAllEntitlementGroupsValidInContext()));
            // One UnityPro tag on a matching machine yields these three identifiers under the
            // wildcard.
            Assert.Equal(new[] { "com.unity.editor", "com.unity.editor.legacy.pro", "com.unity.editor.ui" },
                matching.FindActiveEntitlements("com.unity.editor.*").Select(e => e.Identifier).OrderBy(id => id));

            // Changing only binding 1 is enough to make the group invalid in that context.
            var otherMachine = new Dictionary<string, string>(k_Machine) { ["Legacy.MachineBinding1"] = "binding-9" };
            var mismatching = new ManualResolver(Validator(otherMachine));
            mismatching.AddEntitlementGroup(group);
            Assert.Empty(mismatching.GetAllEntitlementGroupsValidInContext());
            // Fills the group's ValidationErrors, which must then hold the bindings error alone.
            Validator(otherMachine).ComputeValidationErrors(group);
            Assert.Equal(new[] { EntitlementGroupError.LicenseInvalidBindings }, group.ValidationErrors);
        }

        [Fact]
        public void SchemaValidationAcceptsAWellFormedUlf()
        {
            using var stream = File.OpenRead(SignedUlf(stopDate: "2030-01-01T00:00:00"));

            var xml = new UlfXmlReader(new UlfLicenseXmlSchemaValidator(k_Public)).Read(stream, validateSchema: true);

            Assert.Equal("Terms", xml.License.Id);
        }

        /// <summary>
        /// Each row adds a higher-ranked feature or tag, so the expected name shows which rule
        /// wins: Education outranks Ads, Trial outranks EduForStudents, and tags decide between
        /// Plus and Pro only with the Pro feature. The last row has both tags but only feature 99,
        /// giving no name.
        /// </summary>
        [Theory]
        [InlineData(new[] { (int) UlfLicenseFeatures.Ads, (int) UlfLicenseFeatures.EduForStudents }, new string[0], "Unity Personal", "com.unity.editor.watermarks.edu")]
        [InlineData(new[] { (int) UlfLicenseFeatures.EduForStudents, (int) UlfLicenseFeatures.Trial }, new string[0], "Unity Education", "com.unity.editor.watermarks.trial")]
        [InlineData(new[] { (int) UlfLicenseFeatures.Trial, (int) UlfLicenseFeatures.Pro }, new string[0], "Unity Trial", "com.unity.editor.legacy.pro")]
        [InlineData(new[] { (int) UlfLicenseFeatures.Pro }, new[] { "UnityPersonalPlus" }, "Unity Plus", "com.unity.editor.legacy.pro")]
        [InlineData(new[] { (int) UlfLicenseFeatures.Pro }, new[] { "UnityPersonalPlus", "UnityPro" }, "Unity Pro", "com.unity.editor.legacy.pro")]
        [InlineData(new[] { 99 }, new[] { "UnityPersonalPlus", "UnityPro" }, "", null)]
        public void ProductNameFollowsTheRulesInOrder(int[] features, string[] tags, string productName, string entitlement)
        {
            var ulf = Unsigned(features, tags);
            IEntitlementGroup group = new UlfLicenseEntitlementGroup(ulf);

            Assert.Equal(productName, group.ProductName);
            // Only the "Unity Personal" row may report IsPersonalUlf, on both the license and the
            // group.
            Assert.Equal(productName == "Unity Personal", ulf.IsPersonalUlf && group.IsPersonalUlf);
            // For the null row this asserts that no entitlement has a null identifier.
            Assert.Equal(entitlement != null, group.Entitlements.Any(e => e.Identifier == entitlement));
            // Entitlement identifiers must not repeat, whichever rules were applied.
            Assert.Equal(group.Entitlements.Count(), group.Entitlements.Select(e => e.Identifier).Distinct().Count());
        }

        [Fact]
        public void StopDateAddsGracePeriodAndTimeLimit()
        {
            // UTC midnight of yesterday, so "now" is between 24 and 48 hours after the stop date.
            var yesterday = DateTime.UtcNow.Date.AddDays(-1);
            var inGrace = Unsigned(new[] { 0 }, new string[0], yesterday.ToString("yyyy-MM-ddTHH:mm:ss"));
            // A stop date 31 days before today's midnight; the test needs GracePeriod shorter than
            // that and longer than the 48 hours allowed above.
            var pastGrace = Unsigned(new[] { 0 }, new string[0], yesterday.AddDays(-30).ToString("yyyy-MM-ddTHH:mm:ss"));
            var open = Unsigned(new[] { 0 }, new string[0], "");
            IEntitlementGroup inGraceGroup = new UlfLicenseEntitlementGroup(inGrace);

            Assert.True(inGrace.IsInGracePeriod());
            // ValidTo extends past the stop date by GracePeriod, while SubscriptionEndDate stays
            // at the stop date.
            Assert.Equal(yesterday + UlfLicenseExtensions.GracePeriod, inGraceGroup.ValidTo);
            Assert.Equal(yesterday, inGraceGroup.SubscriptionEndDate);
            Assert.True(inGraceGroup.IsValidAt(DateTime.UtcNow));
            // A stop date adds the time-limited entitlement, and an empty stop date leaves it out.
            Assert.Contains(inGraceGroup.Entitlements, e => e.Identifier == "com.unity.editor.time-limited-license");
            Assert.False(pastGrace.IsInGracePeriod());
            Assert.False(((IEntitlementGroup) new UlfLicenseEntitlementGroup(pastGrace)).IsValidAt(DateTime.UtcNow));
            Assert.False(open.IsInGracePeriod());
            Assert.DoesNotContain(new UlfLicenseEntitlementGroup(open).Entitlements, e => e.Identifier == "com.unity.editor.time-limited-license");
        }

        [Fact]
        public void RequiredContextComesFromBindingsUnlessHardwareCheckIsOff()
        {
            var bound = new UlfLicenseEntitlementGroup(Unsigned(new[] { 0 }, new string[0]));
            // NoHardwareCheck is set while the same five bindings remain, to show that the flag
            // alone empties RequiredContext.
            var unbound = new UlfLicenseEntitlementGroup(Unsigned(new[] { 0 }, new string[0], bindings: k_Bindings + "<NoHardwareCheck Value=\"true\"/>"));

            Assert.Equal(new Dictionary<string, string>
            {
                ["Legacy.MachineBinding1"] = "binding-1", ["Legacy.MachineBinding2"] = "binding-2", ["Legacy.MachineBinding5"] = "binding-5"
            }, bound.RequiredContext);
            Assert.Empty(unbound.RequiredContext);
        }

        [Fact]
        public void MissingBrokenOrForeignUlfsAreRefused()
        {
            var path = SignedUlf();
            var tampered = Path.GetTempFileName();
            // One binding value is rewritten inside the signed element, so its digest no longer
            // matches.
            File.WriteAllText(tampered, File.ReadAllText(path).Replace("binding-1", "binding-9"));

            Assert.Throws<FileNotFoundException>(() => UlfLicense.Parse(path + ".missing", k_Public));
            // A correctly signed file with no MachineBindings element is still refused.
            Assert.Throws<InvalidDataException>(() => UlfLicense.Parse(SignedUlf(bindings: ""), k_Public));
            Assert.Throws<InvalidDataException>(() => UlfLicense.Parse(tampered, k_Public));
            // The signature is well formed, but it is checked against k_Public, not the
            // certificate that made it.
            Assert.Throws<InvalidDataException>(() => UlfLicense.Parse(SignedUlf(signer: CreateCertificate("CN=Other")), k_Public));
        }
    }
}

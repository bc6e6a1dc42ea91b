/*
 * Loads four XSD schemas embedded as manifest resources of this assembly and exposes each as a
 * public static field. Each schema sits behind a Lazy, but its public field reads Value in the
 * static initializer, so all four are parsed together when the class is first initialized. A parse
 * problem escapes as an exception at that point.
 */
using System.IO;
using System.Xml.Schema;
using System.Reflection;
using System;

namespace Unity.Licensing.EntitlementResolver.License.Xml.Schema
{
    public static class SchemaUtility
    {
        private static readonly Lazy<XmlSchema> k_BuiltInEntitlementsSchema = new Lazy<XmlSchema>(() =>
        {
            return LoadSchemaFromAssemblyResources("Unity.Licensing.EntitlementResolver.License.Xml.Schema.Entitlements.xsd");
        });

        /// <summary>
        /// Static initializers run in textual order, so each Lazy field must stay above the public
        /// field that reads its Value, or Value would be read from a null field.
        /// </summary>
        public static readonly XmlSchema BuiltInEntitlementsSchema = k_BuiltInEntitlementsSchema.Value;

        private static readonly Lazy<XmlSchema> k_BuiltInUlfSchema = new Lazy<XmlSchema>(() =>
        {
            return LoadSchemaFromAssemblyResources("Unity.Licensing.EntitlementResolver.ActivationLicenseFile.Xml.Schema.ActivationLicenseFile.xsd");
        });

        public static readonly XmlSchema BuiltInUlfSchema = k_BuiltInUlfSchema.Value;

        private static readonly Lazy<XmlSchema> k_BuiltInPackageAccessControlListSchema = new Lazy<XmlSchema>(() =>
        {
            return LoadSchemaFromAssemblyResources("Unity.Licensing.EntitlementResolver.Package.Xml.Schema.PackageAccessControlList.xsd");
        });

        public static readonly XmlSchema BuiltInPackageAccessControlListSchema = k_BuiltInPackageAccessControlListSchema.Value;

        private static readonly Lazy<XmlSchema> k_BuiltInXmlDsigSchema = new Lazy<XmlSchema>(() =>
        {
            return LoadSchemaFromAssemblyResources("Unity.Licensing.EntitlementResolver.License.Xml.Schema.xmldsig-core-schema.xsd");
        });

        public static readonly XmlSchema BuiltInXmlDsigSchema = k_BuiltInXmlDsigSchema.Value;

        private static XmlSchema LoadSchemaFromAssemblyResources(string name)
        {
            using (Stream stream = Assembly.GetAssembly(typeof(SchemaUtility)).GetManifestResourceStream(name))
            {
                // The handler receives warnings as well as errors, and throwing e.Exception makes
                // either one abort the load instead of yielding a partly read schema.
                return XmlSchema.Read(stream, (sender, e) =>
                {
                    throw e.Exception;
                });
            }
        }
    }
}

/*
 * Provides XML-DSig helpers for license documents: signing an element referenced by Id, verifying
 * a signature against a trusted certificate with optional delegation to another signer,
 * deserializing tagged elements, and a few document utilities. ValidateSignature finds the
 * signature through GetSignatureByReferenceId. When delegation is allowed and the signature embeds
 * a certificate, ValidateSignature uses TryGetValidDelegation to check a SigningDelegation element
 * signed by the trusted certificate before it accepts the embedded certificate. GetPublicKeyBase64
 * supplies the value compared against the delegation's DelegatedKey.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Serialization;
using Unity.Licensing.EntitlementResolver.License.Xml;
using Unity.Licensing.EntitlementResolver.License.Xml.Schema;
using SigningDelegation = Unity.Licensing.EntitlementResolver.License.Xml.Schema.SigningDelegation;

namespace Unity.Licensing.EntitlementResolver.Xml
{
    public static class XmlExtensions
    {
        /// <summary>
        /// All checks run before any signing work, so an empty document or a certificate without a
        /// private key fails with an argument exception instead of a signing error.
        /// </summary>
        public static void SignXml(this XmlDocument xmlDoc, X509Certificate2 certificate, string refId = "Terms", bool includePublicKey = false)
        {
            if (xmlDoc == null)
            {
                throw new ArgumentNullException("xmlDoc");
            }
            if (xmlDoc.DocumentElement == null)
            {
                throw new ArgumentException("XmlDocument cannot be empty", "xmlDoc");
            }
            if (certificate == null)
            {
                throw new ArgumentNullException("certificate");
            }
            if (!certificate.HasPrivateKey)
            {
                throw new ArgumentException("Invalid certificate: the provided certificate doesn't have a private key.", "certificate");
            }
            XmlElement signatureElement = GenerateXmlSignature(xmlDoc, certificate, refId, includePublicKey);
            // ImportNode gives a copy owned by this document, which AppendChild requires; the
            // signature becomes the last child of the root element.
            xmlDoc.DocumentElement.AppendChild(xmlDoc.ImportNode(signatureElement, deep: true));
        }

        public static XmlElement GenerateXmlSignature(this XmlDocument xmlDoc, X509Certificate2 certificate, string refId, bool includePublicKey = false)
        {
            SignedXml signedXml = new SignedXml(xmlDoc)
            {
                SigningKey = certificate.PrivateKey
            };
            // The reference points at the element whose Id attribute equals refId, for example
            // #Terms with the default value.
            Reference reference = new Reference
            {
                Uri = "#" + refId
            };
            // The enveloped-signature transform leaves the Signature element out of the digest, so
            // the signature can sit inside the signed element without invalidating itself.
            XmlDsigEnvelopedSignatureTransform transform = new XmlDsigEnvelopedSignatureTransform();
            reference.AddTransform(transform);
            signedXml.AddReference(reference);
            signedXml.ComputeSignature();
            // KeyInfo lies outside SignedInfo, so adding the certificate after ComputeSignature
            // does not change the signature value; only the end certificate is embedded, not its
            // chain.
            if (includePublicKey)
            {
                signedXml.KeyInfo.AddClause(new KeyInfoX509Data(certificate, X509IncludeOption.EndCertOnly));
            }

            return signedXml.GetXml();
        }

        public static void ValidateSignature(this XmlDocument xmlDoc, X509Certificate2 trustedCertificate, bool allowDelegation = false, string refId = "Terms")
        {
            if (xmlDoc == null)
            {
                throw new ArgumentNullException("xmlDoc");
            }
            if (trustedCertificate == null)
            {
                throw new InvalidOperationException("Cannot validate signature without certificate. Please set the trustedCertificate before calling ValidateSignature");
            }
            
            // Only the signature whose Reference URI is # plus refId is checked; any other
            // signatures in the document are ignored here.
            XmlElement signatureElement = xmlDoc.GetSignatureByReferenceId(refId);
            if (signatureElement == null)
            {
                throw new InvalidDataException("Signature element not found in XML document");
            }

            SignedXml signedXml = new SignedXml(xmlDoc);
            signedXml.LoadXml(signatureElement);

            
            // Certificates come from the first X509Data clause of the signature's KeyInfo; if
            // there is none, the delegation path is skipped.
            var keyInfoData = signedXml.KeyInfo.OfType<KeyInfoX509Data>().FirstOrDefault();
            X509Certificate2[] localCertificates = keyInfoData?.Certificates.Cast<X509Certificate2>().ToArray();

            // Delegation is considered only when the caller allows it and the signature embeds at
            // least one certificate, and the first of those is taken as the signer; otherwise the
            // trusted certificate must have signed the document directly.
            if (localCertificates?.Length > 0 && allowDelegation)
            {
                var leafCert = localCertificates.First();
                
                if (TryGetValidDelegation(xmlDoc, trustedCertificate, out var delegation))
                {
                    var signingDelegation = delegation.Delegation;
                    var now = DateTime.UtcNow;
                    // Both ends of the period are inclusive, compared against the current UTC
                    // time.
                    if (signingDelegation.DelegationStart > now || now > signingDelegation.DelegationEnd)
                    {

                        throw new InvalidDataException($"Invalid SigningDelegation: outside of delegation period (DelegationStart: {signingDelegation.DelegationStart:u} - DelegationEnd: {signingDelegation.DelegationEnd:u})");
                    }

                    var delegatedKey = signingDelegation.DelegatedKey;
                    if (string.IsNullOrWhiteSpace(delegatedKey))
                    {
                        throw new InvalidDataException("Invalid SigningDelegation: missing DelegatedKey");
                    }

                    // DelegatedKey must equal the Base64 of the whole encoded leaf certificate, as
                    // GetPublicKeyBase64 produces it.
                    var licenseSignerKey = leafCert.GetPublicKeyBase64();
                    if (delegatedKey != licenseSignerKey)
                    {
                        throw new InvalidDataException("License signature does not match signing delegation DelegatedKey");
                    }
                    
                    // verifySignatureOnly checks the signature against the certificate's key
                    // without building or validating a certificate chain.
                    if (!signedXml.CheckSignature(leafCert, verifySignatureOnly: true))
                    {
                        throw new InvalidDataException("The digital signature is invalid.");
                    }
                    return;
                }

                // An absent delegation leaves Error null and falls through to the
                // trusted-certificate check; a delegation that exists but fails a check throws
                // here.
                if (delegation.Error != null)
                {
                    throw new InvalidDataException("An error occurred while parsing the license signing delegation: " + delegation.Error);
                }
            }

            if (!signedXml.CheckSignature(trustedCertificate, verifySignatureOnly: true))
            {
                throw new InvalidDataException("The digital signature is invalid.");
            }
        }
        
        /// <summary>
        /// Parses the given tagName and tries to deserialize it into type T
        /// </summary>
        /// <typeparam name="TModel">The target model to convert to</typeparam>
        /// <param name="xmlDoc">the xml document containing the tag</param>
        /// <param name="tagName">The tag to parse into TModel</param>
        public static IEnumerable<TModel> ParseTag<TModel>(this XmlDocument xmlDoc, string tagName) where TModel : class
        {
            // GetElementsByTagName searches every descendant, so matching tags at any depth are
            // returned in document order.
            IEnumerable<XmlElement> elements = xmlDoc.GetElementsByTagName(tagName).Cast<XmlElement>();
            XmlSerializer serializer = new XmlSerializer(typeof(TModel));
            // Because this is an iterator, nothing is deserialized until the result is enumerated,
            // and each element is read on its own.
            foreach (var element in elements)
            {
                TModel model = serializer.Deserialize(new XmlNodeReader(element)) as TModel;
                yield return model;
            }
        }

        public static bool HasSignatureElement(this XmlDocument xmlDoc)
        {
            if (xmlDoc?.DocumentElement != null)
            {
                // Only direct children of the root element are inspected, compared by their
                // qualified Name.
                foreach (XmlNode node in xmlDoc.DocumentElement.ChildNodes)
                {
                    if (node.Name == "Signature")
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public static bool TryGetValidDelegation(this XmlDocument licenseXml, X509Certificate2 trustedCertificate, out SigningDelegationData delegation)
        {
            delegation = new SigningDelegationData();
            
            // SingleOrDefault throws if the document contains more than one SigningDelegation
            // element.
            var signingDelegationElement = licenseXml.GetElementsByTagName("SigningDelegation")
                .Cast<XmlElement>()
                .SingleOrDefault();

            // With no delegation element, the method returns false and leaves Error null, which
            // ValidateSignature treats as absent rather than invalid.
            if (signingDelegationElement == null)
            {
                return false;
            }

            delegation.SigningDelegationXmlElement = signingDelegationElement;

            var referenceId = signingDelegationElement.GetAttribute("Id");
            delegation.Signature = licenseXml.GetSignatureByReferenceId(referenceId);
            if (delegation.Signature == null)
            {
                delegation.Error = "Found delegation but no associated signature";
                return false;
            }

            // SignedXml is scoped to the delegation element and checked against the trusted
            // certificate, so a delegation counts only when that certificate signed it.
            var signedXml = new SignedXml(signingDelegationElement);
            signedXml.LoadXml(delegation.Signature);
            //verification of identity of signer
            var isSignatureValid = signedXml.CheckSignature(trustedCertificate, verifySignatureOnly: true);
            if (!isSignatureValid)
            {
                delegation.Error = "Found delegation with invalid signature";
                return false;
            }
            
            var serializer = new XmlSerializer(typeof(SigningDelegation));
            // Deserialization failures are stored in Error instead of being thrown, so the caller
            // decides how to report them.
            try
            {
                delegation.Delegation = serializer.Deserialize(new XmlNodeReader(signingDelegationElement)) as SigningDelegation;
            }
            catch (Exception e)
            {
                delegation.Error = $"An error occurred while deserializing the {typeof(SigningDelegation).Name}: {e}";
                return false;
            }

            if (delegation.Delegation == null)
            {
                delegation.Error = "Unable to deserialize " + typeof(SigningDelegation).Name;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns null when no signature references the Id; only Signature elements in the
        /// XML-DSig namespace are considered.
        /// </summary>
        public static XmlElement GetSignatureByReferenceId(this XmlDocument licenseXml, string referenceId)
        {
            // Get license signatures. Return the first one containing a ref to the given action element Id
            return licenseXml.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl)
                .Cast<XmlElement>()
                .FirstOrDefault(signature => signature.GetElementsByTagName("Reference").Cast<XmlElement>().Any(refXml => refXml.GetAttribute("URI") == "#" + referenceId));
        }

        public static string GetPublicKeyBase64(this X509Certificate2 certificate)
        {
            // RawData is the full encoded certificate, so the result covers more than the public
            // key itself.
            return Convert.ToBase64String(certificate.RawData);
        }

        public static async Task SaveWithoutSelfClosingTagSpaces(this XmlDocument xmlDoc, Stream destination)
        {
            // This is a plain text substitution over the whole serialized document: every
            // space-slash-angle sequence loses its leading space.
            var xmlContent = xmlDoc.OuterXml.Replace(" />", "/>");

            // Writes UTF-8 without a byte-order mark; leaveOpen is true, so disposing the writer
            // flushes it but leaves destination open for the caller.
            await using var writer = new StreamWriter(destination, new UTF8Encoding(false), 4096, true);
            await writer.WriteAsync(xmlContent).ConfigureAwait(false);
        }

        public static bool TryAppendExternalChild(this XmlElement destination, XmlDocument source, string xpath)
        {
            var externalNode = source.SelectSingleNode(xpath);
            if (externalNode == null)
            {
                return false;
            }

            // A deep ImportNode copies the first matching node and its subtree into the
            // destination's document, which AppendChild needs when the source is another document.
            destination.AppendChild(destination.OwnerDocument.ImportNode(externalNode, true));
            return true;
        }
        
    }
}

/*
 * Carries the outcome of reading a delegation document: the XML elements, the parsed delegation,
 * and an Error message that ReadSigningDelegation treats as failure when not null.
 */
namespace Unity.Licensing.EntitlementResolver.License.Xml
{
    public class SigningDelegationData
    {
        public System.Xml.XmlElement SigningDelegationXmlElement { get; set; }
        public Unity.Licensing.EntitlementResolver.License.Xml.Schema.SigningDelegation Delegation { get; set; }
        public System.Xml.XmlElement Signature { get; set; }
        public string Error { get; set; }
    }
}

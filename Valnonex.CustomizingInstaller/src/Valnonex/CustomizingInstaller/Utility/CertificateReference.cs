/*
 * Names a required certificate by key in the XML configuration and resolves it to a known
 * certificate on demand, caching the resolved object after the first lookup that returns one.
 */
using System;
using System.Xml.Serialization;
using Valnonex.CustomizingInstaller.DataContracts;

namespace Valnonex.CustomizingInstaller.Utility
{
    [Serializable, XmlType(TypeName = "Certificate")]
    public class CertificateReference
    {
        private Certificate.KnownCertificate _cert;

        [XmlAttribute]
        public string Key { get; set; }

        [XmlAttribute]
        public CertificatePresence Presence { get; set; }

        public CertificateReference()
        {
        }

        public CertificateReference(string key, CertificatePresence presence = CertificatePresence.Mandatory)
        {
            Key = key;
            Presence = presence;
        }

        /// <summary>
        /// Once found, the certificate stays cached, so changing Key afterwards does not resolve it
        /// again; a null result is looked up anew on each read.
        /// </summary>
        [XmlIgnore]
        public Certificate.KnownCertificate Certificate => _cert ?? (_cert = Valnonex.CustomizingInstaller.DataContracts.Certificate.GetKnownCertificate(Key));
    }
}

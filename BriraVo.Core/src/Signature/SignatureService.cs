/*
 * Signs and verifies XML documents with enveloped XML-DSig RSA signatures. Signing uses the
 * private key passed to ConfigureKey, which must be called first; checking uses
 * PublicSignatureKey, set in the constructor and replaceable by subclasses, so a check passes only
 * for content signed with the matching private key.
 */
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Xml;

namespace BriraVo.Core.Signature
{
    public class SignatureService : ISignatureService
    {
        private string _privateSignatureKey;
        protected string PublicSignatureKey { private get; set; }

        public SignatureService()
        {
            PublicSignatureKey =
                "<RSAKeyValue><Modulus>6+Qb5jnr95TiObEmNXTSdWSjHR9zRvQIDp2WVueWpLqWopUYFRtmCgSOE7iwqcqEvt3I6NJ4gzTy6RkHEmH6g8JBM8aArAjYgAKPgz8iVvf5Ex4hfD9esrO08AjSh/4L9mWe5ffneErudIp+YzJHsYG4WT7AscXUUtLYHS/2Nuc=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
        }

        public void ConfigureKey(string key)
        {
            _privateSignatureKey = key;
        }

        public string SignContent(string content)
        {
            // A null, empty or whitespace key throws before any parsing.
            if (string.IsNullOrWhiteSpace(_privateSignatureKey))
            {
                throw new CryptographicException("Private signature key is empty");
            }

            var rsa = new RSACryptoServiceProvider();
            rsa.FromXmlString(_privateSignatureKey);

            // A null resolver keeps the parser from fetching external resources.
            var xmldoc = new XmlDocument { XmlResolver = null };
            xmldoc.LoadXml(content);

            var sigxm = new SignedXml(xmldoc) { SigningKey = rsa };
            // An empty Uri references the whole document, and the enveloped transform leaves the
            // signature element out of the digest so it can be appended afterwards.
            var reference = new Reference { Uri = string.Empty };

            var env = new XmlDsigEnvelopedSignatureTransform();
            reference.AddTransform(env);
            sigxm.AddReference(reference);

            sigxm.ComputeSignature();

            XmlElement xsigned = sigxm.GetXml();
            if (xmldoc.DocumentElement != null)
            {
                xmldoc.DocumentElement.AppendChild(xmldoc.ImportNode(xsigned, true));
            }

            using (var sw = new StringWriter())
            {
                using (var xtw = XmlWriter.Create(sw))
                {
                    xmldoc.WriteTo(xtw);
                    xtw.Flush();
                    return sw.GetStringBuilder().ToString();
                }
            }
        }

        public bool CheckSignature(string content)
        {
            try
            {
                var xmldoc = new XmlDocument { XmlResolver = null };
                xmldoc.LoadXml(content);
                var sigxm = new SignedXml(xmldoc);

                var nodeList = xmldoc.GetElementsByTagName("Signature");
                // Zero or several Signature elements both fail rather than picking one.
                if (nodeList.Count != 1)
                {
                    return false;
                }

                sigxm.LoadXml((XmlElement)nodeList[0]);

                var rsa = new RSACryptoServiceProvider();
                rsa.FromXmlString(PublicSignatureKey);

                return sigxm.CheckSignature(rsa);
            }
            catch
            {
                // Malformed XML, a bad key or a malformed signature all report false instead of
                // throwing.
                return false;
            }
        }
    }
}

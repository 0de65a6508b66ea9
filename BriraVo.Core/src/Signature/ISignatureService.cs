/*
 * Signs XML text with a configured key and checks signed XML.
 */
namespace BriraVo.Core.Signature
{
    public interface ISignatureService
    {
        string SignContent(string content);
        void ConfigureKey(string key);
        bool CheckSignature(string content);
    }
}

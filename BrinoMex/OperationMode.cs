/*
 * Selects between encrypting and decrypting, with Encrypt as zero and Decrypt as one.
 */
namespace BrinoMex
{
    public enum OperationMode
    {
        Encrypt,
        Decrypt
    }
}

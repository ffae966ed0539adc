// Stand-in replacement for the third-party SharpAESCrypt stream class, which NuGet doesn't serve.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace BrinoMex
{
    /// <summary>
    /// AES-256-CBC over a stream. The key is the SHA-256 of the UTF-8 password; encryption writes
    /// a random 16-byte IV first and decryption reads it back from the same place.
    /// </summary>
    public class SharpAESCrypt : Stream
    {
        private Stream base_stream;
        private CryptoStream crypto_stream;
        private OperationMode mode;
        private bool leave_open;

        public SharpAESCrypt(string password, Stream stream, OperationMode mode, bool leave_open)
        {
            this.base_stream = stream;
            this.mode = mode;
            this.leave_open = leave_open;

            Aes aes = Aes.Create();
            using (SHA256 sha = SHA256.Create())
            {
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(password));
            }

            if (mode == OperationMode.Encrypt)
            {
                aes.GenerateIV();
                stream.Write(aes.IV, 0, aes.IV.Length);
                crypto_stream = new CryptoStream(stream, aes.CreateEncryptor(), CryptoStreamMode.Write);
            }
            else
            {
                byte[] iv = new byte[16];
                int read = 0;
                while (read < iv.Length)
                {
                    int n = stream.Read(iv, read, iv.Length - read);
                    if (n == 0)
                        throw new CryptographicException("Missing IV");
                    read += n;
                }
                aes.IV = iv;
                crypto_stream = new CryptoStream(stream, aes.CreateDecryptor(), CryptoStreamMode.Read);
            }
        }

        public override bool CanRead { get { return mode == OperationMode.Decrypt; } }
        public override bool CanWrite { get { return mode == OperationMode.Encrypt; } }
        public override bool CanSeek { get { return false; } }
        public override long Length { get { throw new NotSupportedException(); } }
        public override long Position
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            crypto_stream.Write(buffer, offset, count);
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            return crypto_stream.Read(buffer, offset, count);
        }

        /// <summary>
        /// Writes the padded last block; the caller must call it once after the last Write.
        /// </summary>
        public void FlushFinalBlock()
        {
            crypto_stream.FlushFinalBlock();
        }

        public override void Flush()
        {
            base_stream.Flush();
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            throw new NotSupportedException();
        }

        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }

        protected override void Dispose(bool disposing)
        {
            // The CryptoStream would close the underlying stream, so it is disposed only when the
            // caller did not ask to keep that stream open.
            if (disposing && !leave_open)
                crypto_stream.Dispose();
            base.Dispose(disposing);
        }
    }
}

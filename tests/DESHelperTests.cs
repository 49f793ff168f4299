using System.Security.Cryptography;
using Client_Function;
using Xunit;

namespace Tests
{
    public class DESHelperTests
    {
        [Fact]
        public void EncryptThenDecryptWithTheSameKeyGivesTheTextBack()
        {
            // Eight characters, which is the size of a DES key in bytes.
            string cipher = DESHelper.DESEncrypt("pcid=PC-0001;org=7", "12345678");

            Assert.NotEqual("pcid=PC-0001;org=7", cipher);
            Assert.Equal("pcid=PC-0001;org=7", DESHelper.DESDecrypt(cipher, "12345678"));
        }

        [Fact]
        public void DecryptWithAnotherKeyDoesNotGiveTheTextBack()
        {
            string cipher = DESHelper.DESEncrypt("pcid=PC-0001;org=7", "12345678");
            string other = null;
            // A wrong key often fails the padding check and throws. Otherwise the text must still
            // differ, so either outcome passes.
            try
            {
                other = DESHelper.DESDecrypt(cipher, "87654321");
            }
            catch (CryptographicException)
            {
            }

            Assert.NotEqual("pcid=PC-0001;org=7", other);
        }
    }
}

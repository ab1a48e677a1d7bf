/*
 * Runs a small text file through Module1.encryptFile and decryptFile with a 32-byte key of 0 to
 * 31. It then checks that the text comes back, that the sealed bytes differ from the plain ones,
 * and how the 20-byte sums of the two calls pair up.
 */
using System.IO;
using Xunit;

namespace teldatec.Tests
{
    public class EncryptionTests
    {
        [Fact]
        public unsafe void DecryptingWhatWasEncryptedGivesTheFileBackWithMatchingSums()
        {
            string plain = Path.GetTempFileName();
            string sealedFile = plain + ".enc";
            string back = plain + ".out";
            File.WriteAllText(plain, "backup data");
            initstruct ini;
            for (int i = 0; i < 32; i++)
            {
                ini.key[i] = (byte)i;
            }
            // Four 20-byte slots: encryption fills the slots at 0 and 20, decryption those at 40
            // and 60. The asserts expect 0 to match 60 and 20 to match 40.
            byte[] sums = new byte[80];
            fixed (char* p = plain, s = sealedFile, b = back, missing = plain + ".missing")
            fixed (byte* sum = sums)
            {
                Assert.Equal(0, Module1.encryptFile(&ini, p, s, sum, sum + 20));
                Assert.Equal(0, Module1.decryptFile(&ini, s, b, sum + 40, sum + 60));
                // A missing input gives 1. This call reuses the first two slots, so the later sum
                // checks expect it to leave them as they were.
                Assert.Equal(1, Module1.encryptFile(&ini, missing, s, sum, sum + 20));
            }
            Assert.Equal("backup data", File.ReadAllText(back));
            Assert.NotEqual(File.ReadAllBytes(plain), File.ReadAllBytes(sealedFile));
            Assert.Equal(new System.ArraySegment<byte>(sums, 0, 20), new System.ArraySegment<byte>(sums, 60, 20));
            Assert.Equal(new System.ArraySegment<byte>(sums, 20, 20), new System.ArraySegment<byte>(sums, 40, 20));
            File.Delete(plain);
            File.Delete(sealedFile);
            File.Delete(back);
        }
    }
}

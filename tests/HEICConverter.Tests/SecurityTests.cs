/*
 * Checks that an encrypted config line decrypts back under the shared key but not under any other
 * key.
 */
using System.Security.Cryptography;
using HEICConverter;
using Xunit;

public class SecurityTests
{
	[Fact]
	public void ConfigLineDecryptsWithItsKeyOnly()
	{
		string line = Security.Encrypt("PType:2", Constants.ENC_DEC_KEY);

		Assert.Equal("PType:2", Security.Decrypt(line, Constants.ENC_DEC_KEY));
		// Stays null if the wrong key throws, so a thrown CryptographicException still passes the
		// check below.
		string other = null;
		try
		{
			other = Security.Decrypt(line, "another key");
		}
		catch (CryptographicException)
		{
		}
		Assert.NotEqual("PType:2", other);
	}
}

// Stands in for the product's hidden string table (StringResources.StringTable, filled at run time
// by the protector's decryption runtime, which is not part of this build). Nothing is decoded and
// no text is put in place of the hidden strings: every id reads as an empty string, so the code
// that formats them (the licence check's messages, AppPaths' file names) runs without its hidden
// values.
namespace StringResources
{
	internal static class StringTable
	{
		public static string Get(int id)
		{
			return string.Empty;
		}
	}
}

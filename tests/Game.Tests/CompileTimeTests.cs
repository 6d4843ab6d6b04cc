/*
 * Checks that constructing CompileTimeChecker rewrites Config/CurrentCompileTime.cs under the
 * working folder with the current time, and throws DirectoryNotFoundException where that folder
 * does not exist; the test works in a new temporary folder and always restores the working folder
 * and deletes the temporary one.
 */
using System;
using System.IO;
using Xunit;

public class CompileTimeTests
{
	[Fact]
	public void InAFolderThatHoldsTheConfigFolderTheStampIsRewrittenWithTheCurrentTime()
	{
		string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		Directory.CreateDirectory(Path.Combine(folder, "Assets", "Scripts", "Config"));
		string working = Directory.GetCurrentDirectory();
		Directory.SetCurrentDirectory(folder);
		try
		{
			new CompileTimeChecker();
			string code = File.ReadAllText(Path.Combine("Assets", "Scripts", "Config", "CurrentCompileTime.cs"));
			Assert.Contains("public static class CurrentCompileTime", code);
			// The stamp is the text between the first two double quotes.
			string stamp = code.Split('"')[1];
			Assert.NotEqual(CurrentCompileTime.Time, stamp);
			Assert.InRange(DateTime.Now - DateTime.Parse(stamp), TimeSpan.Zero, TimeSpan.FromMinutes(1));
			Directory.SetCurrentDirectory(working);
			Assert.Throws<DirectoryNotFoundException>(() => new CompileTimeChecker());
		}
		finally
		{
			Directory.SetCurrentDirectory(working);
			Directory.Delete(folder, true);
		}
	}
}

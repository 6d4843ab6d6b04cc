/*
 * Regenerates the CurrentCompileTime source file when an instance is constructed and the current
 * time string differs from the stored one. The constructor formats DateTime.Now with the current
 * culture and compares it to CurrentCompileTime.Time. GenerateCode builds the source of a
 * one-field static class, and CreateNewBuildVersionClassFile overwrites the file at a
 * project-relative path.
 */
using UnityEngine;
using System.IO;


public class CompileTimeChecker
{
	private const string ClassName = "CurrentCompileTime";
	private const string TargetCodeFile = "Assets/Scripts/Config/" + ClassName + ".cs";
	
	public CompileTimeChecker()
	{
		string timeAfter = System.DateTime.Now.ToString();
		string timeBefore = CurrentCompileTime.Time;
		
		// Any construction outside the stored second produces a different string, so the file is
		// rewritten.
		if (timeBefore != timeAfter)
			CreateNewBuildVersionClassFile(timeAfter);
	}
	
	private static string CreateNewBuildVersionClassFile(string bundleVersion)
	{
		// The false argument truncates the file; an exception from opening it is thrown before the
		// try and is not caught here.
		using (StreamWriter outfile = new StreamWriter(TargetCodeFile, false))
		{
			try
			{
				string code = GenerateCode(bundleVersion);
				outfile.WriteLine("{0}", code);
			}
			catch (System.Exception ex)
			{
				string message = " threw:\n" + ex.ToString();
				Debug.LogError(message);
			}
		}
		
		return TargetCodeFile;
	}
	

	private static string GenerateCode(string compileTime)
	{
		string code = "//" + "\n";
		code += "// AUTO GENERATED FILE" + "\n";
		code += "//" + "\n";
		code += "public static class " + ClassName + "\n{\n";
		code += string.Format("\tpublic static readonly string Time = \"{0}\";", compileTime);
		code += "\n}\n";
		
		return (code);
	}
}

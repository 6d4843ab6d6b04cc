/*
 * Reads a whole file as one string through System.IO.File.ReadAllText.
 */
namespace TorriRo.IO
{
	public class AVFile
	{
		public static string ReadAllText(string path)
		{
			return System.IO.File.ReadAllText(path);
		}
	}
}

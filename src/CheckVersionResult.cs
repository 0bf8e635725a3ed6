/*
 * Holds a version check's outcome: new release found, update required, and a message text.
 */
namespace SimpleMP3Cutter
{
	public class CheckVersionResult
	{
		public bool NewVersionReleased = false;
		public bool ItIsNecessaryToUpdate = false;
		public string OutputMessage = "";
	}
}

/// <summary>
/// Reports whether the iOS device is an iPad, and always answers false.
/// </summary>
internal class AVIPhoneInterface
{
    public static bool iOSDeviceIsIpad()
	{
		return false;
	}
}

// Stand-in for the AdColony ad SDK: there is no ad network here, so no video is ever offered or shown.
// The callbacks that the game sets are kept, so that a caller can fire them as the SDK would.
using System;

public static class AdColony {
	public static Action<bool, string, int> OnV4VCResult;
	public static Action OnVideoStarted;
	public static Action<bool> OnVideoFinished;

	public static void Configure(string version, string appId, params string[] zoneIds){
	}

	// no video to offer: nothing is shown
	public static bool OfferV4VC(bool popup){
		return false;
	}
}

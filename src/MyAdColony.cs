/*
 * Registers AdColony callbacks and configures it at startup, then plays or offers a V4VC ad for a
 * zone. The audio on the object named BGMusic is stopped before an ad is shown, and played again
 * when no ad is available or the video-finished callback fires.
 */
using UnityEngine;

public class MyAdColony : MonoBehaviour {
	// Use this for initialization
	void Start () 
	{
		AdColony.OnVideoFinished = OnVideoFinished;
		AdColony.OnV4VCResult = OnV4VCResult;
		AdColony.Configure("version:1.0,store:google","YOUR_ADCOLONY_APP_ID",new string[] {"YOUR_ADCOLONY_ZONE_ID"});
	
	}
	
	public void PlayV4VCAd(string zoneID, bool prePopup, bool postPopup)
	{
		if(AdColony.IsV4VCAvailable(zoneID))
		{
			Debug.Log("Play AdColony V4VC Ad");
			
			// prePopup selects OfferV4VC instead of ShowV4VC, and postPopup is passed to either
			// call unchanged.
			if(prePopup)
			{
				if(GameObject.Find("BGMusic"))
				{
					GameObject.Find("BGMusic").audio.Stop();
				}
				AdColony.OfferV4VC(postPopup,zoneID);
			}
			else
			{
				if(GameObject.Find("BGMusic"))
				{
					GameObject.Find("BGMusic").audio.Stop();
				}
				AdColony.ShowV4VC(postPopup,zoneID);
			}
		}
		else
		{
			Debug.Log("V4VC Ad Not Available");

			if(GameObject.Find("BGMusic"))
			{
				GameObject.Find("BGMusic").audio.Play();
			}
		}
	}
	
	private void OnVideoFinished(bool wasShown)
	{
		Debug.Log("On Video Finished");
			
		if(GameObject.Find("BGMusic"))
		{
			GameObject.Find("BGMusic").audio.Play();
		}
	}

	private void OnV4VCResult(bool success, string name, int amount)
	{

	}
}

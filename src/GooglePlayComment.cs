/*
 * Both buttons play a click and hide this object; Commennt first records the choice and calls
 * OnRate.
 */
using UnityEngine;
public class GooglePlayComment : MonoBehaviour {

    public GooglePlayComment(){
    }
	public void Commennt()
	{
		VoiceContorller.Instence.PlayDianjiBtn();
		PlayerAccountDB.SetGoComment ();
		ASCSDKInterface.Instance.OnRate ();

		this.gameObject.SetActive (false);
	}

	public void ClickNo_Thank()
	{
		VoiceContorller.Instence.PlayDianjiBtn();
		this.gameObject.SetActive (false);
	}
}

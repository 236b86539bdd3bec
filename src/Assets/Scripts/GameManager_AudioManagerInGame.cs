using UnityEngine;

/// <summary>
/// Reads the audio preference every frame and, when it is "off", deactivates every listed audio
/// object.
/// </summary>
public class GameManager_AudioManagerInGame : MonoBehaviour 
{
	public GameObject DistanceAudio, CurrentAudio, JumpTotalAudio, CoinsAudio, DiamondAudio, RetryAudio, JumpAudio, ChargeAudio;
	public string audioCondition;

	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		audioCondition = PlayerPrefs.GetString("audioCondition");

		// Nothing here reactivates them, so once switched off they stay off for this scene.
		if (audioCondition == "off") //Se o jogador pressionar no botão OFF, isso irá pausar os audios na partida atual.
		{
			DistanceAudio.SetActive (false);
			CurrentAudio.SetActive (false);
			JumpTotalAudio.SetActive (false);
			CoinsAudio.SetActive (false);
			DiamondAudio.SetActive (false);
			RetryAudio.SetActive (false);
			JumpAudio.SetActive (false);
			ChargeAudio.SetActive (false);
		}
	}
}

/*
 * Marks pose checks by setting both the UFO light and ring to rightMat or errorMat, sounding once
 * per newly matched pose type, while a coroutine spawns ring copies as children every half second.
 */
using UnityEngine;
using System.Collections;

public class MNevigationUFO : MNevigation
{
	const float PER_CREATE_RING_TIME = 0.5f;
	public GameObject ufoLight;
	public GameObject ligRing;
	public Material errorMat;
	public Material rightMat;
	
	private AudioSource _audio;
	
	private PlayerPoseAniType lastPoseType = PlayerPoseAniType.None;
	
	void Awake()
	{
		_audio = GetComponent<AudioSource>();
	}
	
	protected override void Start ()
	{
		base.Start ();
		StartCoroutine( CreateRing() );
	}
	
	public override void SetPoseAction()
	{
		if (GetPoseState())
		{
			if (lastPoseType != MGameController.instance.GamePlayer.PoseType
				&& MGameController.instance.IsPlayAudio)
			{
				_audio.Play();
			}
			
			lastPoseType = MGameController.instance.GamePlayer.PoseType;
			ufoLight.renderer.material = rightMat;
			ligRing.renderer.material = rightMat;
		}
		else
		{
			ufoLight.renderer.material = errorMat;
			ligRing.renderer.material = errorMat;
		}
	}
	
	IEnumerator CreateRing()
	{
		while( true )
		{
			// Copies ligRing itself, so each copy takes whatever material the latest pose check
			// set; the loop never ends on its own.
			GameObject __ring = Instantiate( ligRing ) as GameObject;
			__ring.transform.parent = this.transform;
			__ring.SetActive( true );

			yield return new WaitForSeconds( PER_CREATE_RING_TIME );
		}
	}
}

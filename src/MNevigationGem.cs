/*
 * Shows whether the player's pose check passes by swapping this object's material, and plays its
 * sound when a newly matched pose type appears.
 */
using UnityEngine;

public class MNevigationGem : MNevigation
{
    public Material errorMat;
    public Material rightMat;
    
    private AudioSource _audio;

    private PlayerPoseAniType lastPoseType = PlayerPoseAniType.None;

    void Awake()
    {
        _audio = GetComponent<AudioSource>();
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
            renderer.material = rightMat;

            // Not reset on a failed check, so matching the same pose again after an error plays no
            // sound.
            lastPoseType = MGameController.instance.GamePlayer.PoseType;
        }
        else
        {
            renderer.material = errorMat;
        }
    }
}

/*
 * Keeps the camera behind the current player once the game reaches the run or win stage, using
 * LateUpdate so it trails that frame's movement. Player, target and camera anchors are fetched
 * lazily from MGameController; the camera axis is then turned toward the target and the camera
 * snapped onto the camera point.
 */
using UnityEngine;

public class MGameCamera : MonoBehaviour
{
	private const int ROTATE_SPEED = 250;
	
	private Transform _transform;
	
	private Transform _player;
	private Transform _target;
	private Transform _cameraPoint;
	private Transform _cameraAxis;
	
	void Awake()
	{
		_transform = transform;
	}
	
	void LateUpdate()
	{
		if (MGameController.progress >= CGameProgress.REAL_RUN || MGameController.progress == CGameProgress.PLAYER_WIN) {
			// Until both are found, lookup repeats every frame and no rotation happens that frame.
			if (_cameraPoint == null || _player == null) {
				SetLookInfo();
				return;
			}
			RotateCamera();
		}
	}
	
	void RotateCamera()
	{
		// Only the horizontal offset counts, so height differences never tilt the axis.
		Vector3 lookDir = new Vector3(_target.position.x - _player.position.x, 
			                                0f,
			                                _target.position.z - _player.position.z);
		Quaternion targetRot = Quaternion.LookRotation(lookDir);
		Vector3 newAxisRot = new Vector3(_cameraAxis.rotation.eulerAngles.x, targetRot.eulerAngles.y, _cameraAxis.rotation.eulerAngles.z);
		_cameraAxis.rotation = Quaternion.Euler(newAxisRot);
		
		_transform.position = _cameraPoint.position;
		// Pitch and roll stay unchanged; only yaw follows the axis.
		_transform.rotation = Quaternion.Euler(new Vector3(_transform.rotation.eulerAngles.x, 
			                                                                _cameraAxis.rotation.eulerAngles.y, 
			                                                                _transform.rotation.eulerAngles.z));
	}
	
	void SetLookInfo()
	{
		_player = MGameController.instance.CurPlayer;
		_target = MGameController.instance.CurTarget;
		// Without a player the camera anchors stay unset, so lookup is retried next frame.
		if (_player != null) {
			_cameraPoint = MGameController.instance.GamePlayer.cameraPoint;
			_cameraAxis = MGameController.instance.GamePlayer.cameraAxis;
		}
	}
}

/*
 * Drives the main camera through each bowling delivery and the shot that follows, using DOTween
 * tweens. Init creates the CameraCore, builds the paused out-cutscene tweens and plays the opening
 * orbit. startIdle then picks snap and continue settings for the delivery and calls camera1, which
 * chains into camera2 when its field-of-view tween completes. camera3 follows the shot and later
 * turns on a per-frame slerp toward the ball in LateUpdate. Stages are grouped by string tween ids
 * so later stages can kill or pause earlier ones, and pauseFlag is shared by LateUpdate,
 * checkPause, pause and resume; Init must run before startIdle because it creates cameraCore.
 */
using DG.Tweening;
using UnityEngine;

public class CameraController : MonoBehaviour
{
	private BatsmanController batsmanController;
	public Transform ball3;
	public float lerpTime = 4f;
	public float cameraCenterTime = 2.5f;
	private float currentLerpTime;
	public Vector3 startPos = new Vector3(0.04f, 0.47f, -5.14f);
	private Vector3 endPos = new Vector3(0f, 0.25f, -1f);
	private Vector3 endPos2;
	public Vector3 camera3Pos;
	public Vector3 camera3EndAngle;
	public Vector3 startAngle = new Vector3(-0.31f, 0, 0f);
	private Vector3 endAngle = new Vector3(8.74f, 0, 0f);
	public float startPOV = 30f;
	private float endPOV = 20f;
	public Tweener transformTween;
	public Tweener rotationTween;
	public Tweener fovTween;
	public bool pauseFlag;
	public bool gameStartLookAt;
	public float slowerFastBowlerTime1 = 1.86f;
	public bool spinBowler;
	public bool afterShotLookAt;
	public float damping;
	public float speed;
	private int negative = 1;
	public float time1;
	public float time2;
	public float time3;
	private CameraCore cameraCore;
	public SnapCameraSetting bowlerCameraSetting;
	public ContinueCameraSetting deliveryCameraSetting;
	public Vector3 cameraPos3;
	public Vector3 offset;
	public float invokeDelay;
	public float fov3;
	private Sequence outCameraSequence;
	private Tweener outCameraRotate;
	private Vector3 century_Pos_Back = new Vector3(0.2f, 0.15f, -1.5f);
	private Vector3 century_Pos_Front = new Vector3(-0.2f, 0.15f, -0.5f);
	private Vector3 century_Rot = new Vector3(-8, 40, 0);
	public Vector3 century_LookAtPos;
	public float century_duration;
	public PathType century_Path;
	public PathMode century_PathMode;
	public int century_Resolution;
	public Transform outCutsceneLookAtPos;
	private float century_FOV = 60f;
	private Vector3[] century_PathPositions_Back = new Vector3[]
	{
			new Vector3(0.6f, 0.15f, -1.3f),
			new Vector3(0.8f, 0.15f, -0.5f)
	};
	private Vector3[] century_PathPositions_Front = new Vector3[]
	{
			new Vector3(-0.6f, 0.15f, -1f),
			new Vector3(-0.8f, 0.15f, -1.5f)
	};
	public float outCutsceneDuration = 3.8f;
	public Vector3[] outCutscenePositions = new Vector3[]
	{
			new Vector3(-1f, 0.3f, 7.4f),
			new Vector3(-0.3f, 0.3f, 5.4f),
			new Vector3(-0.3f, 1f, 5.4f)
	};
	public void Init(BatsmanController batsmanController)
	{
		cameraCore = new CameraCore();

		// Auto-kill is off so this tween survives completion and can still be paused later; a loop
		// count of -1 repeats it indefinitely, reversing direction each cycle.
		outCameraRotate = Camera.main.transform.DORotate(new Vector3(390, 12, 0), 3, RotateMode.Fast)
		.SetEase(Ease.Linear)
		.SetLoops(-1, LoopType.Yoyo)
		.SetAutoKill(false)
		.Pause();
		// Kept alive with auto-kill off so outCameraAnimationStart can restart it; its steps run
		// one after another: a 1 s move, a 1 s rotate, then a 1.1 s widening to 80, for 3.1 s in
		// total.
		outCameraSequence = DOTween.Sequence()
		.SetAutoKill(false)
		.Pause();
		outCameraSequence.Append
		(
			Camera.main.transform.DOMove(new Vector3(0.4f, 7.4f, -9f), 1).SetEase(Ease.OutSine)
		)
		.Append
		(
			Camera.main.transform.DORotate(new Vector3(390, 12, 0), 1)
			.SetEase(Ease.Linear)
		)
		.Append
		(
			Camera.main.DOFieldOfView(80, 1.1f).OnComplete(delegate
			{

			})
		);
		this.batsmanController = batsmanController;
		GameStartCameraShot();
	}
	void GameStartCameraShot()
	{
		// One random draw chooses the side, e.g. 0.3 takes the left path starting at (-6.4, 1.7,
		// -1.2); both paths end at the same point (0, 0.5, -4.8).
		float randValue = Random.value;
		Vector3[] leftCamPos =
		{
			new Vector3(-6.4f, 1.7f, -1.2f),
			new Vector3(-4.3f, 0.8f, -4.1f),
			new Vector3(0, 0.5f, -4.8f)
		};
		Vector3[] rightCamPos =
		{
			new Vector3(6.4f, 1.7f, -1.2f),
			new Vector3(4.3f, 0.8f, -4.1f),
			new Vector3(0, 0.5f, -4.8f)
		};
		// The camera is placed and aimed before the path starts, so the first frame already faces
		// the origin.
		Camera.main.transform.position = randValue < 0.5f ? leftCamPos[0] : rightCamPos[0];
		Camera.main.transform.LookAt(Vector3.zero);
		// Zoom starts narrow at 10 and widens to 25 over the same duration as the path, so the
		// movement and the zoom finish together.
		Camera.main.fieldOfView = 10;
		Camera.main.transform.DOPath(randValue < 0.5f ? leftCamPos : rightCamPos, ObtariaConfig.GAME_START_CAM_TIME, PathType.CatmullRom, PathMode.Full3D, 10)
		.SetEase(Ease.Linear)
		.OnUpdate(delegate
		{
			// The camera is re-aimed on every tween update, so it keeps facing the origin along
			// the curved path.
			Camera.main.transform.LookAt(Vector3.zero);
		});
		Camera.main.DOFieldOfView(25f, ObtariaConfig.GAME_START_CAM_TIME);
	}
	private void LateUpdate()
	{
		if (afterShotLookAt && !pauseFlag)
		{
			// Slerp by Time.deltaTime * damping closes a fraction of the remaining angle each
			// frame; e.g. damping 5 at 60 fps moves about 0.083 of the way. Running in LateUpdate
			// uses the ball position after this frame's Update calls.
			Quaternion targetRotation = Quaternion.LookRotation(ball3.position - transform.position);
			transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * damping);
		}
		if (gameStartLookAt && !pauseFlag)
		{
			Camera.main.transform.LookAt(new Vector3(0, 0, 0));
		}
	}
	public void startIdle(int deliveryNumber, float deliverySpeed, bool spinBowler, int myBallsFaced)
	{
		this.spinBowler = spinBowler;
		afterShotLookAt = false;
		// Both settings are keyed by the delivery's isOTW and isSpin flags; deliveryNumber indexes
		// deliveryStruct directly, so it must be in range.
		bowlerCameraSetting = cameraCore.GetSnapCameraSettings(FullGameManager.instance.deliveryStruct[deliveryNumber].isOTW, FullGameManager.instance.deliveryStruct[deliveryNumber].isSpin);
		deliveryCameraSetting = cameraCore.GetContinueCameraSettings(FullGameManager.instance.deliveryStruct[deliveryNumber].isOTW, FullGameManager.instance.deliveryStruct[deliveryNumber].isSpin);
		camera1();
	}
	public void firstBall()
	{
	}
	public void camera1()
	{
		// Non-spin deliveries get the longer slowerFastBowlerTime1 in random mode while
		// oversCompleted is 3 or less, and in career levels below the switch level; otherwise the
		// stage lasts 1.6 s. A longer time1 also delays camera2.
		if (SuperGameManager.instance.currentGame == SuperGameManager.GameModes.RANDOM_MODE && FullGameManager.instance.oversCompleted <= 3 && !spinBowler)
		{
			time1 = slowerFastBowlerTime1;
		}
		else if (SuperGameManager.instance.currentGame == SuperGameManager.GameModes.CAREER_MODE && FullGameManager.instance.gameLevel.levelNumber < ObtariaConfig.LEVEL_NUMBER_TO_SWITCH_TO_FASTER_BOWLER && !spinBowler)
		{
			time1 = slowerFastBowlerTime1;
		}
		else
		{
			time1 = 1.6f;
		}
		gameStartLookAt = false;
		// Earlier stage tweens are killed before snapping, so they cannot keep moving the camera
		// away from the new start values.
		completeTweens();
		Camera.main.transform.position = bowlerCameraSetting.StartPos;
		Camera.main.transform.eulerAngles = bowlerCameraSetting.StartAngle;
		Camera.main.fieldOfView = bowlerCameraSetting.StartFOV;
		transformTween = Camera.main.transform.DOMove(bowlerCameraSetting.EndPos, time1).SetEase(Ease.Linear).SetId("cameraTween");
		rotationTween = Camera.main.transform.DORotate(bowlerCameraSetting.EndAngle, time1).SetEase(Ease.Linear).SetId("cameraTween");
		// Only the field-of-view tween carries OnComplete, but all three tweens share time1, so
		// camera2 starts when the whole stage ends.
		fovTween = Camera.main.DOFieldOfView(bowlerCameraSetting.EndFOV, time1).SetEase(Ease.Linear).SetId("cameraTween").OnComplete(camera2);
		DOTween.Play("cameraTween");
		// Re-pauses the new tweens if the game was paused while they were being created.
		checkPause();
	}
	public void camera2()
	{
		// Starts from wherever camera1 left the camera and runs for time2.
		transformTween = Camera.main.transform.DOMove(deliveryCameraSetting.EndPos, time2).SetEase(Ease.OutSine).SetId("cameraTween2").Pause();
		rotationTween = Camera.main.transform.DORotate(deliveryCameraSetting.EndAngle, time2).SetEase(Ease.Linear).SetId("cameraTween2").Pause();
		fovTween = Camera.main.DOFieldOfView(deliveryCameraSetting.EndFOV, time2).SetEase(Ease.Linear).SetId("cameraTween2").Pause();
		DOTween.Play("cameraTween2");
	}
	public void camera3()
	{
		// Only scoring shots move the camera to the fixed follow position, but the delayed look-at
		// below is scheduled for every shot.
		if (batsmanController.myShotTime == ShotTime.SIX || batsmanController.myShotTime == ShotTime.FOUR || batsmanController.myShotTime == ShotTime.THREE || batsmanController.myShotTime == ShotTime.TWO || batsmanController.myShotTime == ShotTime.ONE || batsmanController.myShotTime == ShotTime.SUPER_SHOT)
		{
			completeTweens();
			// No rotation tween is used here; LateUpdate handles rotation once afterShotLookAt is
			// set.
			transformTween = Camera.main.transform.DOMove(new Vector3(0, 0.6f, -2.5f), time3).SetEase(Ease.InOutSine).SetId("cameraTween3").Pause();
			fovTween = Camera.main.DOFieldOfView(28, time3).SetEase(Ease.Linear).SetId("cameraTween3").Pause();
			DOTween.Play("cameraTween3");
		}
		Invoke("invokeLookAt", 0.4f);
	}
	private void completeTweens()
	{
		// Kills by id, which covers camera1 and camera2 tweens but not cameraTween3, so callers
		// pause that group separately.
		DOTween.Kill("cameraTween");
		DOTween.Kill("cameraTween2");
	}
	private void invokeLookAt()
	{
		afterShotLookAt = true;
	}
	public void cameraSnapTo(Vector3 finalPos, Vector3 finalRotation, float finalFOV)
	{
		// The look-at is cleared first, so LateUpdate does not rotate the camera away from
		// finalRotation.
		afterShotLookAt = false;
		DOTween.Pause("cameraTween3");
		completeTweens();
		Camera.main.transform.position = finalPos;
		Camera.main.transform.eulerAngles = finalRotation;
		Camera.main.fieldOfView = finalFOV;
	}
	public void outCameraAnimationStart()
	{
		afterShotLookAt = false;
		DOTween.Pause("cameraTween3");
		completeTweens();
		// Replays the sequence from its start on every call.
		outCameraSequence.Restart(true);
	}
	public void outCameraAnimationStop()
	{
		outCameraSequence.Pause();
		outCameraRotate.Pause();
	}
	public void test()
	{
		Debug.Break();
	}
	public void centuryAnimation_Front()
	{
		centuryAnimation(true);
	}
	public void centuryAnimation_Back()
	{
		centuryAnimation(false);
	}
	public void centuryAnimation(bool front)
	{
		// Places the camera with no tween; front set to true selects the front position.
		Camera.main.transform.position = !front ? century_Pos_Back : century_Pos_Front;
		Camera.main.transform.eulerAngles = century_Rot;
		Camera.main.fieldOfView = century_FOV;
	}
	public void playerOutAnimation()
	{
		Camera.main.transform.DOPath(outCutscenePositions, outCutsceneDuration, PathType.CatmullRom, PathMode.Full3D, 10, Color.red)
				.SetId("cutsceneCam")
				.OnUpdate
				(
							delegate
						{
							// Re-aimed at outCutsceneLookAtPos on each update, so the camera
							// tracks it along the three-point path.
							Camera.main.transform.LookAt(outCutsceneLookAtPos);
						}
				);
	}
	public void checkPause()
	{
		// Sets the state explicitly from pauseFlag, whereas pause and resume flip it.
		if (pauseFlag)
		{
			transformTween.Pause();
			rotationTween.Pause();
			fovTween.Pause();
		}
		else
		{
			transformTween.Play();
			rotationTween.Play();
			fovTween.Play();
		}
	}
	public void pause()
	{
		pauseFlag = true;
		// TogglePause flips each tween's current state, so pause and resume stay correct only when
		// they are called alternately.
		transformTween.TogglePause();
		rotationTween.TogglePause();
		fovTween.TogglePause();
	}
	public void resume()
	{
		pauseFlag = false;
		transformTween.TogglePause();
		rotationTween.TogglePause();
		fovTween.TogglePause();
	}
}

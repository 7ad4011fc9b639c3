/*
 * Runs the pre-mission flyover: the player steers a drone with horizontal input while the
 * mission's voice dialogue plays, and the scene ends once the summed dialogue time passes or
 * FinishScene is called. Awake spawns the mission's dialogue prefab and computes the scene length.
 * Update counts time, shows the skip button after skipButtonRevealTime, then fades the filter in
 * and, at 0.9 alpha, starts the current mission once. Steering works on target Euler angles that
 * ease toward banked values while input is held and back to the starting angles when released.
 */
using UnityEngine;
using UnityEngine.UI;
public class TPSManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; the start button reaches the manager through it.
    /// </summary>
    public static TPSManager Instance;
    public GameObject skipButton, loadingImage;
    public GameObject tutorialImage;
    public Transform managersParent;
    [SerializeField] SFXSource _startMissionSound;
    public Image filter;
    public Transform _parentTransform;
    public Transform _droneBodyTransform;
    public Transform _cameraTransform;
    public float FlightSpeed;
    float _inputValue;
    Vector3 _initialParentRotation;
    Vector3 _initialDroneRotation;
    Vector3 _initialCameraRotation;
    Vector3 _targetParentRotation;
    Vector3 _targetDroneRotation;
    Vector3 _targetCameraRotation;
    public float skipButtonRevealTime;
    /// <summary>
    /// Both timers count up from zero after Start; finishSceneTime is the length summed in Awake.
    /// </summary>
    float skipButtonTimer, finishTimer, finishSceneTime;
    Color filterColor;
    bool isFinished;
    VoiceDialogueList currentVoiceDialogList;
    void Awake()
    {
        Instance = this;
        // The starting local angles serve as the first targets and as the rest pose that steering
        // returns to.
        _initialCameraRotation = _cameraTransform.localEulerAngles;
        _initialDroneRotation = _droneBodyTransform.localEulerAngles;
        _initialParentRotation = _parentTransform.localEulerAngles;
        _targetCameraRotation = _initialCameraRotation;
        _targetDroneRotation = _initialDroneRotation;
        _targetParentRotation = _initialParentRotation;
        filterColor = filter.color;

        GameObject voiceDialogueObject = Instantiate(SaveManager.Instance.CurrentMission.VoiceDialogPrefab);
        voiceDialogueObject.transform.parent = managersParent;
        currentVoiceDialogList = voiceDialogueObject.GetComponent<VoiceDialogueList>();

        // Each clip adds its length plus the shared gap; clips of 3 s and 5 s with a Gap of 1 give
        // a 10 s scene.
        for (int i = 0; i < currentVoiceDialogList._textClipTuples.Length; i++)
        {
            finishSceneTime += currentVoiceDialogList._textClipTuples[i].Clip.length + VoiceDialogueList.Gap;
        }

        // The tutorial hint is shown only for missions that are playable by default.
        if (SaveManager.Instance.CurrentMission.PlayableByDefault)
        {
            tutorialImage.SetActive(true);
        }
    }
    void Start()
    {
        skipButtonTimer = 0;
        finishTimer = 0;
        isFinished = false;
    }
    void Update()
    {
        if (isFinished == false)
        {
            _inputValue = InputHandler.GetHorizontal();

            skipButtonTimer += Time.deltaTime;
            finishTimer += Time.deltaTime;

            // Checked every frame, so the button stays on until the fade below hides it.
            if (skipButtonTimer >= skipButtonRevealTime)
            {
                skipButton.SetActive(true);
            }

            // Once time is up, the dialogue stops and the filter alpha rises by 0.75 per second,
            // so reaching 0.9 from 0 takes about 1.2 s.
            if (finishTimer >= finishSceneTime)
            {
                currentVoiceDialogList.StopShowing();
                skipButton.SetActive(false);
                filterColor.a += Time.deltaTime * 0.75f;
                filter.color = filterColor;
                // Setting isFinished makes the mission start only once, and it also stops all
                // further Update work, steering included.
                if (filterColor.a >= 0.9f && isFinished == false)
                {
                    isFinished = true;
                    filter.gameObject.SetActive(false);
                    _startMissionSound.Play();
                    MissionManager.Instance.Select(SaveManager.Instance.CurrentMission);
                    MissionManager.Instance.StartMission();
                    loadingImage.SetActive(true);
                }
            }

            // Dead zone: input below 0.1 in size counts as released, and above it only the sign
            // matters.
            if (Mathf.Abs(_inputValue) >= 0.1f)
            {
                // Lerp by deltaTime × 2 closes about 3% of the gap per frame at 60 fps. Camera yaw
                // heads to ±4 degrees and roll to ±15 degrees.
                _targetCameraRotation.y = Mathf.Lerp(_targetCameraRotation.y, 4 * Mathf.Sign(_inputValue), Time.deltaTime * 2);
                _targetCameraRotation.z = Mathf.Lerp(_targetCameraRotation.z, 15 * Mathf.Sign(_inputValue), Time.deltaTime * 1);

                // Drone pitch heads to ±40 and yaw to 3 degrees off its start; roll heads to -2 in
                // either direction.
                _targetDroneRotation.x = Mathf.Lerp(_targetDroneRotation.x, 40 * Mathf.Sign(_inputValue), Time.deltaTime * 2);
                _targetDroneRotation.y = Mathf.Lerp(_targetDroneRotation.y, _initialDroneRotation.y + 3 * Mathf.Sign(_inputValue), Time.deltaTime * 2);
                _targetDroneRotation.z = Mathf.Lerp(_targetDroneRotation.z, -2, Time.deltaTime * 0.85f);

                // Parent yaw accumulates without limit at 7.5 degrees per second, which is what
                // actually turns the flight path.
                _targetParentRotation.y += Time.deltaTime * 7.5f * Mathf.Sign(_inputValue);
            }
            else
            {
                // Each axis eases back at its own rate. Unity's approximate vector equality skips
                // the work once the target is back at the start.
                if (_targetCameraRotation != _initialCameraRotation)
                {
                    _targetCameraRotation.y = Mathf.Lerp(_targetCameraRotation.y, _initialCameraRotation.y, Time.deltaTime * 3);
                    _targetCameraRotation.z = Mathf.Lerp(_targetCameraRotation.z, _initialCameraRotation.z, Time.deltaTime * 1);
                }

                if (_targetDroneRotation != _initialDroneRotation)
                {
                    _targetDroneRotation.x = Mathf.Lerp(_targetDroneRotation.x, _initialDroneRotation.x, Time.deltaTime * 3);
                    _targetDroneRotation.y = Mathf.Lerp(_targetDroneRotation.y, _initialDroneRotation.y, Time.deltaTime * 2);
                    _targetDroneRotation.z = Mathf.Lerp(_targetDroneRotation.z, _initialDroneRotation.z, Time.deltaTime * 1);
                }
            }

            // Targets are written directly to the local angles every frame; the parent then moves
            // forward along its new heading.
            _cameraTransform.localEulerAngles = _targetCameraRotation;
            _droneBodyTransform.localEulerAngles = _targetDroneRotation;
            _parentTransform.localEulerAngles = _targetParentRotation;
            _parentTransform.Translate(Vector3.forward * Time.deltaTime * FlightSpeed);
        }
    }
    /// <summary>
    /// Jumps finishTimer to the end so the next Update starts the fade; the fade itself still
    /// plays.
    /// </summary>
    public void FinishScene()
    {
        finishTimer = finishSceneTime;
    }
}

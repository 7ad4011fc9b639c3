using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tutorial icon that rocks between -20 and 20 degrees and fades out after four seconds.
/// </summary>
public class TPSTutorialImage : MonoBehaviour
{
    float fadeOutTimer;
    Vector3 tempVector;
    float fadeOutTime = 4f;
    float maxRotateValue = 20f;
    Image iconImage;
    Color tempColor;
    bool isTurningMinus;
    bool isFinished;

    void Awake()
    {
        tempVector = Vector3.zero;
        iconImage = transform.GetChild(0).GetComponent<Image>();
        tempColor = Color.white;
    }

    void Update()
    {
        if (isFinished == false)
        {
            fadeOutTimer += Time.deltaTime;

            // Alpha drops at 2 per second, so the fade takes half a second from full white.
            if (fadeOutTimer >= fadeOutTime)
            {
                if (tempColor.a > 0)
                {
                    tempColor.a -= Time.deltaTime * 2f;
                    iconImage.color = tempColor;
                }
                else
                {
                    isFinished = true;
                }
            }

            if (isTurningMinus)
            {
                // Rocks at 50 degrees per second, reversing at ±maxRotateValue.
                tempVector.z -= Time.deltaTime * 50;
                if (tempVector.z <= -maxRotateValue)
                {
                    isTurningMinus = false;
                }
            }
            else
            {
                tempVector.z += Time.deltaTime * 50;
                if (tempVector.z >= maxRotateValue)
                {
                    isTurningMinus = true;
                }
            }
            transform.localEulerAngles = tempVector;
        }
    }
}
